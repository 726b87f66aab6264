/*
 * Holds one recharge offer from config: name, price, display strings, icon, discount, show order,
 * an SMS number and an item reward. The reward's item id and amount are set only through SetItems,
 * which parses a comma-separated pair. When the text has no comma after its first character,
 * SetItems logs through Unity's Debug.Log instead.
 */
using UnityEngine;

public class RechargeModel
{
    private int id;
    private string name;
    private int price;
    private string showPrice;
    private string showStr;
    private int itemId;
    private int itemNum;
    private string icon;
    private string discount;
    private int showOrder;
    private int smsNum;

    public int Id { get { return this.id; } set { this.id = value; } }

    public string Name { get { return this.name; } set { this.name = value; } }

    public int Price { get { return this.price; } set { this.price = value; } }

    public string ShowStr { get { return this.showStr; } set { this.showStr = value; } }




    public void SetItems(string itemStr)
    {
        // Needs a comma past index 0: "7,60" gives itemId 7 and itemNum 60. Text with no comma, or
        // starting with one, only logs and leaves both values unchanged. Parts after the second
        // are ignored, and non-numeric parts throw FormatException.
        if (itemStr.IndexOf(',') > 0)
        {
            string[] modelStr = itemStr.Split(',');
            itemId = int.Parse(modelStr[0]);
            itemNum = int.Parse(modelStr[1]);
        }
        else
        {
            Debug.Log("error item in recharge_config");
        }

    }



    /// <summary>
    /// Read-only, with SetItems as the only writer, so ItemId and ItemNum report 0 unless SetItems
    /// has parsed text successfully.
    /// </summary>
    public int ItemId { get { return this.itemId; } }

    public int ItemNum { get { return this.itemNum; } }

    public string Icon { get { return this.icon; } set { this.icon = value; } }

    public string Discount { get { return this.discount; } set { this.discount = value; } }

    public int ShowOrder { get { return this.showOrder; } set { this.showOrder = value; } }

    public int SMSNum { get { return this.smsNum; } set { this.smsNum = value; } }

    public void setShowPrice(string showPri)
    {
        this.showPrice = showPri;
    }

    public string getShowPrice()
    {
        return this.showPrice;
    }


}
