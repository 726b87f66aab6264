/// <summary>
/// Pairs an item id with a required count and checks it against the player's holdings in
/// PlayerSession. IsWealthUponPrice and GetMoreWealthNeedToPay read the held count of that item,
/// and Pay subtracts the price through SaveItemCount. GetPriority and GetPriceSpriteName classify
/// the item as diamond, gold coin or other by comparing the id with the session's item ids.
/// </summary>
public class PriceModel : Model, PriceModelRemote
{
    private int price;  //设置价格

    private PriceModel()
    {

    }

    public PriceModel(int itemid, int price)
    {
        this.ID = itemid;
        this.price = price;
    }

    public static PriceModel ANYBYRMB = new PriceModel(-999999, 0);

    bool PriceModelRemote.IsWealthUponPrice()
    {
        // Holding exactly the price counts as enough.
        int ownPrice = PlayerSession.getInstance().GetItemModelById(this.ID).getCount();

        if (ownPrice >= this.price)
        {
            return true;
        }

        return false;
    }


    int PriceModelRemote.GetMoreWealthNeedToPay()
    {
        PriceModelRemote modelRemote = this;

        if (!modelRemote.IsWealthUponPrice())
        {
            int ownPrice = PlayerSession.getInstance().GetItemModelById(this.ID).getCount();
            // Returns the shortfall: a price of 100 with 30 held gives 70. When enough is held the
            // result is 0, never negative.
            return this.price - ownPrice;

        }

        else return 0;

    }


    void PriceModelRemote.Pay()
    {
        // Deducts without checking the balance, so callers should confirm IsWealthUponPrice first.
        PlayerSession.getInstance().SaveItemCount(ID, -price);
    }


    PriceModelPriority PriceModelRemote.GetPriority()
    {
        if (ID == PlayerSession.getInstance().DiamondItemId)
        {
            return PriceModelPriority.diamond;
        }

        else if (ID == PlayerSession.getInstance().GoldCoinItemId)
        {
            return PriceModelPriority.star;
        }
        return PriceModelPriority.other;

    }



    string PriceModelRemote.GetPriceSpriteName()
    {
        if (ID == PlayerSession.getInstance().DiamondItemId)
        {
            return "N115_Gem";
        }

        else if (ID == PlayerSession.getInstance().GoldCoinItemId)
        {
            return "N115_Star";
        }
        // Items that are neither diamond nor gold coin have no sprite name and return null.
        return null;
    }

    int PriceModelRemote.GetPrice()
    {
        return this.price;
    }
}
