using UnityEngine;

/// <summary>
/// Equipment slot functionality.
/// </summary>

[AddComponentMenu("NGUI/Examples/UI Equipment Slot")]
public class UIEquipmentSlot : UIItemSlot
{
	public InvEquipment equipment;
	public InvBaseItem.Slot slot;

	/// <summary>
	/// What does the slot contain?
	/// </summary>

	protected override InvGameItem observedItem
	{
		get
		{
			// With no equipment assigned, the slot shows empty.
			return (equipment != null) ? equipment.GetItem(slot) : null;
		}
	}

	/// <summary>
	/// Try to place the item into the equipment slot.
	/// </summary>

	protected override InvGameItem Replace (InvGameItem item)
	{
		// With no equipment the item is returned unchanged, so nothing is placed.
		return (equipment != null) ? equipment.Replace(slot, item) : item;
	}
}
