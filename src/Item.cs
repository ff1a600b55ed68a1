/*
 * A collectible item. When a Player-tagged collider enters its trigger, it adds itself to that
 * object's InventorySystem and destroys itself. GetMaxInInventory gives the stack cap for each
 * type.
 */
using UnityEngine;

public class Item : MonoBehaviour {
    public enum ItemType
    {
        WoodSticks,
        MetalScraps,
        Battery,
        BigBattery,
        BigCables,
        Tablet,
        Notepad,
        Book,
        Trap
    }

    public ItemType type;
    public int itemsInStack = 1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col) {
        if (col.CompareTag("Player")) {
            InventorySystem inventory = col.GetComponent<InventorySystem>();
            inventory.AddItemToInventory(this);
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Returns 10 for WoodSticks and MetalScraps and 4 for every other listed type. The default of
    /// 1 only applies to values outside the enum, since each member has its own case.
    /// </summary>
    public static float GetMaxInInventory(ItemType type) {

        switch (type) {
            case ItemType.Battery: return 4;
            case ItemType.BigBattery: return 4;
            case ItemType.BigCables: return 4;
            case ItemType.Book: return 4;
            case ItemType.MetalScraps: return 10;
            case ItemType.Notepad: return 4;
            case ItemType.Tablet: return 4;
            case ItemType.Trap: return 4;
            case ItemType.WoodSticks: return 10;
            default: return 1;
        }
    }
}
