using UnityEngine;

/// <summary>
/// Very simple script that equips a random inventory item. This script
/// is just used by the tutorial demo when pressing 'E'. Not really meant for production use.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	/// <summary>
	/// Picks a random item from the first database only. It does nothing when no equipment is
	/// assigned or the list is empty.
	/// </summary>
	void OnClick ()
	{
		if (equipment == null) return;

		// Get the first database
		var list = InvDatabase.list[0].items;

		// Ensure the database isn't empty
		if (list.Count == 0) return;

		// Quality chances
		int qualityChances = 12;

		// Item index and a reference to the item
		int index = Random.Range(0, list.Count);
		InvBaseItem bi = list[index];

		// Create a new game equipment and equip it instantly
		InvGameItem newItem = new InvGameItem(index, bi);
		newItem.quality = (InvGameItem.Quality)Random.Range(0, qualityChances);
		newItem.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
		equipment.Equip(newItem);
	}
}
