using UnityEngine;
using System.Collections.Generic;

public class InventorySystem : MonoBehaviour {
    
    /// <summary>
    /// Maps item type to count; a type with zero count is removed rather than stored as 0.
    /// </summary>
    public Dictionary<Item.ItemType, int> inventory = new Dictionary<Item.ItemType, int>();

    // key is the output item
    // value is the dictionary of needed item types and their amounts
    public Dictionary<Item.ItemType, Dictionary<Item.ItemType, int>> CraftingDictionary = new Dictionary<Item.ItemType, Dictionary<Item.ItemType, int>>();



    // Use this for initialization
    void Start() {
        // One recipe: a Trap needs 3 WoodSticks and 2 MetalScraps.
        Dictionary<Item.ItemType, int> crafting = new Dictionary<Item.ItemType, int>();
        crafting.Add(Item.ItemType.WoodSticks, 3);
        crafting.Add(Item.ItemType.MetalScraps, 2);
        CraftingDictionary.Add(Item.ItemType.Trap, crafting);
    }

    /// <summary>
    /// TryGetValue leaves 0 for a missing key, so absent items count as none. A goal item without a
    /// recipe throws KeyNotFoundException.
    /// </summary>
    public bool CanCraft(Item.ItemType goalItem) {

        int goalCount;
        inventory.TryGetValue(goalItem, out goalCount);
        // When the goal item is already at its maximum nothing is crafted.
        if (goalCount < Item.GetMaxInInventory(goalItem)) {
            foreach (Item.ItemType type in CraftingDictionary[goalItem].Keys) {
                int count;
                inventory.TryGetValue(type, out count);
                Debug.Log( "CraftCheck: " + count + " d " + CraftingDictionary[goalItem][type]);
                if (count < CraftingDictionary[goalItem][type]) {
                    
                    return false;
                }         
            }
        }
        else
            return false;
        return true;
    }


    public void CraftItem(Item.ItemType goalItem) {

        if (CanCraft(goalItem)) {
            foreach (Item.ItemType type in CraftingDictionary[goalItem].Keys) {
                // Subtracts each ingredient and drops entries that reach zero; the crafted item
                // itself is not added here.
                inventory[type] = inventory[type] - CraftingDictionary[goalItem][type];
                if (inventory[type] <= 0) {
                    inventory.Remove(type);
                }
            }



        }
    }
	
	void Update () {
	
	}

    /// <summary>
    /// Adds only when the total stays within the maximum; a new type starts at the amount.
    /// </summary>
    public void AddItemToInventory(Item.ItemType type, int amount) {
        if (inventory.ContainsKey(type)) {
            if (Item.GetMaxInInventory(type) >= (inventory[type] + amount)) {
                inventory[type] += amount;
            }
        }
        else
            inventory.Add(type, amount);



    }

    /// <summary>
    /// Allows a stack as long as the current count is below the maximum, so the total can exceed
    /// it; a new type starts at the stack's count.
    /// </summary>
    public void AddItemToInventory(Item item) {
        if (inventory.ContainsKey(item.type)) {
            if (Item.GetMaxInInventory(item.type) > inventory[item.type]) {
                inventory[item.type] += item.itemsInStack;
            }
        }
        else
            inventory.Add(item.type, item.itemsInStack);
    }

}
