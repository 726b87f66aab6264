using UnityEngine;

/// <summary>
/// This helper script will immediately equip all of the items on the list.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Items")]
public class EquipItems : MonoBehaviour
{
	public int[] itemIDs;

	/// <summary>
	/// Runs once: it equips each listed ID, adding InvEquipment if missing, then removes this
	/// component.
	/// </summary>
	void Start ()
	{
		if (itemIDs != null && itemIDs.Length > 0)
		{
			InvEquipment eq = GetComponent<InvEquipment>();
			if (eq == null) eq = gameObject.AddComponent<InvEquipment>();

			int qualityChances = 12;

			for (int i = 0, imax = itemIDs.Length; i < imax; ++i)
			{
				int index = itemIDs[i];
				// An ID not found in any database is skipped with a warning.
				InvBaseItem bi = InvDatabase.FindByID(index);

				if (bi != null)
				{
					InvGameItem gi = new InvGameItem(index, bi);
					// Random.Range with ints excludes the maximum, so quality is 0 to 11.
					gi.quality = (InvGameItem.Quality)Random.Range(0, qualityChances);
					gi.itemLevel = NGUITools.RandomRange(bi.minItemLevel, bi.maxItemLevel);
					eq.Equip(gi);
				}
				else Debug.LogWarning("Can't resolve the item ID of " + index);
			}
		}

		// We don't need this script anymore
		Destroy(this);
	}
}
