/*
 * Stores each inventory item's equipped flag in PlayerPrefs under "items" as comma-separated
 * "id.flag" pairs. LoadItems only updates items already in the list, matched by id, so the list
 * must be filled before loading.
 */
using UnityEngine;
using System.Collections.Generic;

public class DiamondRobotDataManager : MonoBehaviour {

	// Equip things
	//InvItem<id,equipped>
	public List<InvItem> items;
	
	public void LoadItems () {
		if (PlayerPrefs.HasKey("items")) {
			string items = PlayerPrefs.GetString("items");
			string[] itemsArr = items.Split(',');
			for (int i = 0; i < itemsArr.Length; i++) {
				string[] itemString = itemsArr[i].Split ('.');
				// Entries without a dot, such as the empty string from an empty save, are skipped.
				if (itemString.Length < 2) continue;
				string id = itemString[0];
				// Any flag other than "1" reads as unequipped.
				bool equipped = itemString[1].Equals("1");
				
				//Find item and set to equipped
				InvItem item =GetItemByID(id);
				// Saved ids with no listed item are ignored.
				if (item == null) continue;
				item.equipped = equipped;
			}
		}
	}
	
	public void SaveItems () {
		string items = string.Empty;
		//Loop through items here since we add them when unlocked.
		int i = 0;
		foreach (InvItem item in this.items) {
			
			string equip = item.equipped ? "1" : "0";
			items += item.id +  ".";
			items += equip;
			// Commas go only between entries, as in "a.1,b.0".
			if (i < this.items.Count-1) {
				items += ",";
			}
			i++;
		}
		
		PlayerPrefs.SetString("items", items);
	}
	
	//Get an item
	public InvItem GetItemByID (string id) {
		// Returns the first item with that id, or null when none matches.
		return items.Find(i => i.id.Equals(id));		
	}
	
}

[System.Serializable]
public class InvItem {
	public string id;
	public bool equipped;
}
