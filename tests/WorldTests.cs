/*
 * Drives the world's interactive objects against a player that moves by being placed at a position
 * for one frame. These objects are a trap built from picked-up materials, the inventory and its
 * crafting rules, a keyed lock and door, a generator, a ladder and the closing notes. Tests add
 * the scripts they need, lay triggers along the player's path, then walk, press E or set Fire1,
 * and read positions, flags and GUI.texts. TrapMaker's material flags and GUIControler.gameState
 * are static, so tests read or set them directly.
 */
using UnityEngine;
using Xunit;

public class WorldTests : Scene
{
	PlayerCharacterSystem player;

	/// <summary>
	/// The Scene base constructor resets the engine first, so each test starts with just this
	/// camera and a fresh player at the origin.
	/// </summary>
	public WorldTests()
	{
		MainCamera();
		player = Player(Vector3.zero);
	}

	[Fact]
	public void MaterialsArmATrapThatHurtsOnce()
	{
		TrapMaker maker = player.gameObject.AddComponent<TrapMaker>();
		TrapMaker.itemTypes[] materials = { TrapMaker.itemTypes.drewno, TrapMaker.itemTypes.metal, TrapMaker.itemTypes.smieci };
		// drewno, metal and smieci lie at z 3, 5 and 7, on the player's path toward the trap.
		for (int i = 0; i < 3; i++)
			Trigger("Material", new Vector3(0, 0, 3 + 2 * i)).AddComponent<PickUpItem>().itemType = materials[i];
		GameObject trapObject = Trigger("Trap", new Vector3(0, 0, 20));
		trapObject.AddComponent<MeshRenderer>();
		TrapScript trap = trapObject.AddComponent<TrapScript>();
		trap.trapActive = false;
		trap.trapAnim = trapObject.AddComponent<Animation>();
		trap.trapAnim.AddClip(Clip("Kolce_default", 1), "Kolce_default");
		trap.trapDecorations = new GameObject[] { Make("Spikes", trapObject.transform.position) };
		trap.trapDecorations[0].SetActive(false);
		// The arming area sits 3 units in front of the trap at z 17, and at 4 units wide it holds
		// a player placed there.
		trap.trapArmingArea = Child<Collider>("TrapActivator", trapObject, new Vector3(0, 0, -3));
		trap.trapArmingArea.isTrigger = true;
		trap.trapArmingArea.size = new Vector3(4, 2, 4);
		Engine.Frame(0.02f);

		// Entering the arming area without materials links the trap to the maker and shows which
		// materials are needed.
		Walk(player, new Vector3(0, 0, 17));
		Assert.Same(trap, maker.trap);
		Assert.Contains("Potrzebuje drewna, metalu oraz trochę smieci", GUI.texts);
		for (int i = 0; i < 3; i++)
			Walk(player, new Vector3(0, 0, 3 + 2 * i));
		Assert.True(TrapMaker.haveWood && TrapMaker.haveMetal && TrapMaker.haveGarbage);
		Assert.Null(GameObject.Find("Material"));
		Walk(player, new Vector3(0, 0, 17));
		Assert.Contains("[E] -Uzbrój pułapke", GUI.texts);

		Press(KeyCode.E);
		Assert.True(trap.trapActive);
		Assert.True(trap.trapDecorations[0].activeSelf);
		Assert.False(trapObject.GetComponent<MeshRenderer>().enabled);
		Assert.False(TrapMaker.haveWood || TrapMaker.haveMetal || TrapMaker.haveGarbage);

		// The player enters the armed trap twice, with a step out between, and ends at 5
		// lifepoints.
		Walk(player, new Vector3(0, 0, 20));
		Walk(player, new Vector3(0, 0, 17));
		Walk(player, new Vector3(0, 0, 20));
		Assert.Equal(5, player.lifepoints);
		// A monster with 10 lifepoints set down on the trap dies within two frames, and its
		// rigidbody turns kinematic.
		MonsterCharacterSystem monster = Monster(new Vector3(0, 0, 20), player);
		Engine.Run(0.04f);
		Assert.Equal(0, monster.lifepoints);
		Assert.True(monster.rigidbody.isKinematic);
	}

	[Fact]
	public void ItemsFillTheInventory()
	{
		InventorySystem inventory = player.gameObject.AddComponent<InventorySystem>();
		Item sticks = Trigger("Sticks", new Vector3(0, 0, 3)).AddComponent<Item>();
		sticks.itemsInStack = 3;
		Engine.Frame(0.02f);
		Walk(player, new Vector3(0, 0, 3));
		// The pickup is checked only after one more frame following the walk.
		Engine.Frame(0.02f);
		Assert.Equal(3, inventory.inventory[Item.ItemType.WoodSticks]);
		Assert.Null(GameObject.Find("Sticks"));
	}

	// An amount must fit the maximum, a stack only needs room for one more; nothing is crafted at the
	// maximum.
	[Fact]
	public void InventoryMaximumsAndTheTrapRecipe()
	{
		InventorySystem inventory = player.gameObject.AddComponent<InventorySystem>();
		Engine.Frame(0.02f);
		// Sticks 2 + 1 = 3 and metal 1 fall short of the trap recipe. A second metal completes it,
		// and crafting removes both keys outright.
		inventory.AddItemToInventory(Item.ItemType.WoodSticks, 2);
		inventory.AddItemToInventory(Item.ItemType.WoodSticks, 1);
		inventory.AddItemToInventory(Item.ItemType.MetalScraps, 1);
		Assert.False(inventory.CanCraft(Item.ItemType.Trap));
		inventory.AddItemToInventory(Item.ItemType.MetalScraps, 1);
		Assert.True(inventory.CanCraft(Item.ItemType.Trap));
		inventory.CraftItem(Item.ItemType.Trap);
		Assert.False(inventory.inventory.ContainsKey(Item.ItemType.WoodSticks));
		Assert.False(inventory.inventory.ContainsKey(Item.ItemType.MetalScraps));
		// Crafting again with no materials must not throw.
		inventory.CraftItem(Item.ItemType.Trap);

		inventory.AddItemToInventory(Item.ItemType.Battery, 1);
		inventory.AddItemToInventory(Item.ItemType.Battery, 3);
		// Batteries go 1 + 3 = 4, which fits, and the single extra one is then refused, leaving 4.
		inventory.AddItemToInventory(Item.ItemType.Battery, 1);
		Assert.Equal(4, inventory.inventory[Item.ItemType.Battery]);
		Item stack = Add<Item>("Batteries", Vector3.zero);
		stack.type = Item.ItemType.Battery;
		stack.itemsInStack = 2;
		inventory.AddItemToInventory(stack);
		Assert.Equal(4, inventory.inventory[Item.ItemType.Battery]);
		inventory.inventory[Item.ItemType.Battery] = 3;
		// At 3 the stack of 2 is taken whole, giving 5, above the 4 where a single amount stopped.
		inventory.AddItemToInventory(stack);
		Assert.Equal(5, inventory.inventory[Item.ItemType.Battery]);

		inventory.inventory[Item.ItemType.Trap] = 4;
		Assert.False(inventory.CanCraft(Item.ItemType.Trap));
		// Four traps block another craft. Book has no recipe entry, so the lookup throws
		// KeyNotFoundException.
		Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => inventory.CanCraft(Item.ItemType.Book));
	}

	[Fact]
	public void KeyOpensItsLock()
	{
		PlayerKeysList keys = player.gameObject.AddComponent<PlayerKeysList>();
		Trigger("Key", new Vector3(0, 0, 3), "Key").AddComponent<KeySystem>().keyID = 2;
		Door door = Add<Door>("Door", new Vector3(5, 0, 10));
		Zamek zamek = Trigger("Lock", new Vector3(0, 0, 10)).AddComponent<Zamek>();
		zamek.requiredkeynumber = 2;
		zamek.Door = door.transform;
		Engine.Frame(0.02f);

		Walk(player, new Vector3(0, 0, 10));
		Assert.Contains("[E] - Użyj Zamka", GUI.texts);
		Press(KeyCode.E);
		// Without a key, pressing E and waiting 2.1 s leaves the door at 0°.
		Engine.Run(2.1f);
		Assert.Equal(0, door.transform.rotation.eulerAngles.y, 3);

		Walk(player, new Vector3(0, 0, 3));
		Assert.Equal(2, keys.MyKeys[0]);
		Walk(player, new Vector3(0, 0, 10));
		Press(KeyCode.E);
		Engine.Run(1);
		// With key 2 the door swings to 60° over about two seconds and is between 20° and 40°
		// after one.
		Assert.InRange(door.transform.rotation.eulerAngles.y, 20, 40);
		Engine.Run(1.1f);
		Assert.Equal(60, door.transform.rotation.eulerAngles.y, 3);

		// Requiring key 1 instead switches the prompt to the electric-lock message on the next
		// frame.
		zamek.requiredkeynumber = 1;
		Engine.Frame(0.02f);
		Assert.Contains("[E] - Zamek elektryczny, Potrzeba prądu.", GUI.texts);
	}

	[Fact]
	public void GeneratorReleasesTheEnemyOnce()
	{
		ButtonGenerator generator = Trigger("Generator", new Vector3(0, 0, 10)).AddComponent<ButtonGenerator>();
		generator.myLight = Add<Light>("Generator Light", new Vector3(0, 2, 10));
		generator.target = Add<Animation>("Lever", new Vector3(1, 0, 10)).transform;
		generator.target.animation.AddClip(Clip("Dzwignia_opening", 1), "Dzwignia_opening");
		generator.enemyToSpawn = Make("Tyrant", new Vector3(0, 0, 40));
		generator.enemyToSpawn.SetActive(false);
		generator.listOfLights = new Light[] { Add<Light>("Lamp", new Vector3(0, 3, 5)) };
		generator.listOfLights[0].gameObject.SetActive(false);
		Engine.Frame(0.02f);
		Assert.Equal(Color.red, generator.myLight.color);
		Assert.Equal(10, generator.myLight.intensity);

		Walk(player, new Vector3(0, 0, 10));
		Assert.Contains("[E] - Uruchom Generator", GUI.texts);
		Press(KeyCode.E);
		Assert.True(generator.enemyToSpawn.activeSelf);
		Assert.True(generator.target.animation.IsPlaying("Dzwignia_opening"));
		Assert.True(generator.listOfLights[0].gameObject.activeSelf);
		Assert.Equal(0.8f, generator.listOfLights[0].intensity);
		Assert.Equal(Color.green, generator.myLight.color);
		Assert.Equal(20, generator.myLight.intensity);
		Assert.StartsWith("Generator jest", GUI.texts[0]);

		// The enemy is hidden again so the test can show that a second E does not release it.
		generator.enemyToSpawn.SetActive(false);
		Press(KeyCode.E);
		Assert.False(generator.enemyToSpawn.activeSelf);
	}

	[Fact]
	public void LadderClimbsWithTheCloseUp()
	{
		CamSwitcher switcher = player.gameObject.AddComponent<CamSwitcher>();
		switcher.main = Camera.main;
		switcher.firstPerson = Add<Camera>("Close Up", Vector3.zero);
		switcher.firstPerson.enabled = false;
		switcher.ZoomOutStartPosition = Make("Start", new Vector3(0, 1, -2)).transform;
		switcher.ZoomOutEndPosition = Make("End", new Vector3(0, 3, -4)).transform;
		DrabinkaScript ladder = Trigger("Ladder", Vector3.zero).AddComponent<DrabinkaScript>();
		ladder.collider.size = new Vector3(2, 2, 2);
		ladder.time = 1;
		ladder.drabinka = new Transform[] { Make("1", new Vector3(0, 1, 0)).transform, Make("2", new Vector3(0, 3, 0)).transform, Make("3", new Vector3(0, 5, 1)).transform };
		Engine.Frame(0.02f);

		// Fire1 held for one frame while the player stands in the 2-unit trigger starts the climb
		// and swaps to the close-up camera.
		Input.SetAxis("Fire1", 1);
		Engine.Frame(0.02f);
		Input.SetAxis("Fire1", 0);
		Assert.True(ladder.isWorking);
		Assert.False(switcher.main.enabled);
		Assert.True(switcher.firstPerson.enabled);
		// Half a second in, the player stands at the first rung's height, y 1.
		Engine.Run(0.5f);
		Assert.Equal(1, player.transform.position.y, 3);
		// A second Fire1 press is followed by the climb ending within a second.
		Input.SetAxis("Fire1", 1);
		Engine.Frame(0.02f);
		Input.SetAxis("Fire1", 0);
		Engine.Run(1);
		Assert.False(ladder.isWorking);

		// The cameras swap back 1.5 s after the climb ends, with the player left on the last rung.
		Engine.Run(1.5f);
		Assert.True(switcher.main.enabled);
		Assert.False(switcher.firstPerson.enabled);
		Assert.Equal(0, Vector3.Distance(new Vector3(0, 5, 1), player.transform.position), 3);
	}

	[Fact]
	public void ReadingTheNotesWinsTheGame()
	{
		// The game state is static, so it is set here rather than taken from whatever an earlier
		// test left.
		GUIControler.gameState = GUIControler.GameState.Game;
		End notes = Trigger("Notes", new Vector3(0, 0, 10)).AddComponent<End>();
		notes.gameObject.AddComponent<AudioSource>();
		notes.end = new AudioClip();
		notes.end.length = 2;
		Engine.Frame(0.02f);

		Walk(player, new Vector3(0, 0, 10));
		Assert.Contains("[E] - Przeczytaj notatki", GUI.texts);
		Press(KeyCode.E);
		Assert.Same(notes.end, notes.audio.clip);
		Assert.True(notes.audio.isPlaying);
		// The state changes only once the 2 s clip has played: it is still Game at 1.9 s and
		// WinScreen by 2.1 s.
		Engine.Run(1.9f);
		Assert.Equal(GUIControler.GameState.Game, GUIControler.gameState);
		Engine.Run(0.2f);
		Assert.Equal(GUIControler.GameState.WinScreen, GUIControler.gameState);
	}
}
