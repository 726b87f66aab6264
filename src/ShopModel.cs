/*
 * Holds one shop entry from config: display data, a price given as an item id and count, and a
 * dictionary of granted items. setPrice parses a comma-separated id and count, and logs through
 * Debug.Log when no comma follows the first character. setItems hands the item text to
 * MySpliteStringUtil with ';' and ',' as separators.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopModel
{

    private int id;
    private string name;
    private ShopTypeEnum type;
    private string showStr;
    private string icon;
    private int showOrder;
    private int saleType;
    private int price;
    private string items;

    private int priceItemId;
    private int priceItemCount;

    private Dictionary<int, int> itemDic = new Dictionary<int, int>();


    public int Id { get { return this.id; } set { this.id = value; } }

    public string Name { get { return this.name; } set { this.name = value; } }

    public ShopTypeEnum Type { get { return this.type; } set { this.type = value; } }

    public string ShowStr { get { return this.showStr; } set { this.showStr = value; } }

    public string Icon { get { return this.icon; } set { this.icon = value; } }

    public int ShowOrder { get { return this.showOrder; } set { this.showOrder = value; } }




    public void setPrice(string price)
    {
        // Malformed text leaves priceItemId and priceItemCount at their previous values, which are
        // 0 on a fresh model.
        if (price.IndexOf(',') > 0)
        {
            string[] modelStr = price.Split(',');
            priceItemId = int.Parse(modelStr[0]);
            priceItemCount = int.Parse(modelStr[1]);
        }
        else
        {
            Debug.Log("shop price is error-->" + price);
        }
    }



    public int getPriceItemId()
    {
        return this.priceItemId;
    }

    public int getPriceItemCount()
    {
        return this.priceItemCount;
    }

    public void setItems(string itemStr)
    {
        // Replaces the whole dictionary instead of merging into it.
        itemDic =  MySpliteStringUtil.SpliteStringToDic_Int_Int(itemStr, ';', ',');
    }

    public Dictionary<int, int> getItemsDic()
    {
        // Returns the stored dictionary itself, so changes the caller makes show up in this model.
        return itemDic;
    }
}
