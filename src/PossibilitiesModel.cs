/*
 * Builds one reward entry from a config row of three strings, in the order GetModelAttributes
 * lists (id, item id, copy count), and exposes it through PossibilitiesModelRemote. CopyOwnself
 * expands the entry into a list of copycount items. RewardOwnself adds one of the item to the
 * player session, and GetRewardSprite looks up that item's icon through ConfigContext.
 */
using System.Collections.Generic;

public class PossibilitiesModel : Model, ModelRemote, PossibilitiesModelRemote
{

    private int itemid;
    private int copycount;

    public PossibilitiesModel(string[] value)
    {
        try
        {
            // Only the id has a fallback: a non-numeric id becomes 0. A bad item id or copy count
            // throws FormatException, and a row with fewer than three values throws
            // IndexOutOfRangeException.
            this.ID = int.Parse(value[0]);
        }
        catch (System.FormatException)
        {
            this.ID = 0;
        }

        itemid = int.Parse(value[1]);
        copycount = int.Parse(value[2]);
    }

    private PossibilitiesModel()
    {

    }
    void ModelRemote.ShowValue()
    {

    }

    void PossibilitiesModelRemote.CopyOwnself(out List<PossibilitiesModel> copyresult)
    {
        copyresult = new List<PossibilitiesModel>();

        // A copycount of 0 or less leaves the returned list empty.
        for (int i = 0; i < copycount; i++)
        {
            PossibilitiesModel p = doCopy();
            copyresult.Add(p);
        }
    }


    void PossibilitiesModelRemote.RewardOwnself()
    {
        int value = 1;
        PlayerSession.getInstance().SaveItemCount(itemid, value);
    }

    string PossibilitiesModelRemote.GetRewardSprite()
    {
        return ConfigContext.GetInstance().GetItemById(this.itemid).getIcon();
    }


    public static string[] GetModelAttributes()
    {
        return new string[] { "id", "itemid", "copycount" };
    }

    private PossibilitiesModel doCopy()
    {
        PossibilitiesModel freshone = new PossibilitiesModel();
        freshone = this;
        return freshone;
    }


}
