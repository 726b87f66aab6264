// Stand-in of NGUI's inventory example (InvBaseItem, InvGameItem, InvDatabase, InvEquipment, UIItemSlot): items, their databases and equipped slots.
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class InvBaseItem
{
    public enum Slot { None, Weapon, Shield, Body, Shoulder, Bracers, Boots, Trinket }

    public int id;
    public string name;
    public Slot slot = Slot.None;
    public int minItemLevel = 1;
    public int maxItemLevel = 50;
}

[Serializable]
public class InvGameItem
{
    public enum Quality { Broken, Cursed, Damaged, Worn, Sturdy, Polished, Improved, Crafted, Superior, Enchanted, Epic, Legendary }

    public int baseItemID;
    public Quality quality = Quality.Sturdy;
    public int itemLevel = 1;
    public InvBaseItem baseItem;

    public InvGameItem(int id, InvBaseItem bi)
    {
        baseItemID = id;
        baseItem = bi;
    }
}

public class InvDatabase : MonoBehaviour
{
    public List<InvBaseItem> items = new List<InvBaseItem>();

    // The databases in the scene.
    public static InvDatabase[] list { get { return Array.ConvertAll(FindObjectsOfType(typeof(InvDatabase)), o => (InvDatabase)o); } }

    public static InvBaseItem FindByID(int id)
    {
        foreach (InvDatabase db in list)
            foreach (InvBaseItem item in db.items) if (item.id == id) return item;
        return null;
    }
}

public class InvEquipment : MonoBehaviour
{
    [SerializeField] InvGameItem[] mItems;

    // Puts the item in its base item's slot; returns what was there.
    public InvGameItem Equip(InvGameItem item)
    {
        return item == null || item.baseItem == null ? item : Replace(item.baseItem.slot, item);
    }

    // Puts the item (or null) into the slot and returns the previous one; an item made for another slot is handed back.
    public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
    {
        if (slot == InvBaseItem.Slot.None || (item != null && (item.baseItem == null || item.baseItem.slot != slot))) return item;
        if (mItems == null) mItems = new InvGameItem[Enum.GetValues(typeof(InvBaseItem.Slot)).Length];
        InvGameItem prev = mItems[(int)slot];
        mItems[(int)slot] = item;
        return prev;
    }

    public InvGameItem GetItem(InvBaseItem.Slot slot)
    {
        return mItems == null ? null : mItems[(int)slot];
    }
}

// An inventory slot's UI: what it shows and what it takes are up to the subclass.
public abstract class UIItemSlot : MonoBehaviour
{
    protected abstract InvGameItem observedItem { get; }

    protected abstract InvGameItem Replace(InvGameItem item);
}
