/*
 * Holds one outfit's config row plus two player flags, isUnLock and isSelected. setUnlockCost
 * stores the raw cost string and at once parses it into an item-id-to-count dictionary, so the two
 * always come from the same call. Before any such call the dictionary is empty and the string is
 * null. The other setters store values as given, without checks.
 */
using System.Collections.Generic;

/// <summary>
/// 英雄服装（皮肤）。isMoRen 为 0 是该英雄的默认服装，解锁它即解锁英雄；为 MyParameter.moRenUnlockClothes
/// 是开局就解锁的服装；其它值是要先解锁的默认服装 id。解锁花费 "物品id,数量"，多种用 ';' 隔开，任选其一
/// </summary>
public class ClothesModel
{
    private int id;
    private string clothesName;
    private string showName;
    private int clotheOwner;
    private int isMoRen;
    private string icon;
    private string bigIcon;
    private string assetPass;
    private string heroDesc;
    private string clothesDesc;
    private int addHp;
    private string unlockCostStr;
    /// <summary>
    /// Starts as an empty dictionary, so getUnlockCostDic returns an empty dictionary rather than
    /// null until setUnlockCost replaces it.
    /// </summary>
    private Dictionary<int, int> unlockCostDic = new Dictionary<int, int>();
    private string unlockPriceDesc;
    private int unLockSMSId;
    private int customId;
    private int collectionUnlockNum;

    //玩家数据
    private int isUnLock;
    /// <summary>
    /// Kept as int flags, and nothing here keeps only one outfit selected per hero.
    /// </summary>
    private int isSelected;

    public int Id { get { return id; } set { id = value; } }

    public int IsUnLock { get { return isUnLock; } set { isUnLock = value; } }

    public int IsSelected { get { return isSelected; } set { isSelected = value; } }

    public string getClothesName()
    {
        return clothesName;
    }

    public void setClothesName(string clothesName)
    {
        this.clothesName = clothesName;
    }

    public string getShowName()
    {
        return showName;
    }

    public void setShowName(string showName)
    {
        this.showName = showName;
    }

    public int getClotheOwner()
    {
        return clotheOwner;
    }

    public void setClotheOwner(int clotheOwner)
    {
        this.clotheOwner = clotheOwner;
    }

    public int getIsMoRen()
    {
        return isMoRen;
    }

    public void setIsMoRen(int isMoRen)
    {
        this.isMoRen = isMoRen;
    }

    public string getIcon()
    {
        return icon;
    }

    public void setIcon(string icon)
    {
        this.icon = icon;
    }

    public string getBigIcon()
    {
        return bigIcon;
    }

    public void setBigIcon(string bigIcon)
    {
        this.bigIcon = bigIcon;
    }

    public string getAssetPass()
    {
        return assetPass;
    }

    public void setAssetPass(string assetPass)
    {
        this.assetPass = assetPass;
    }

    public string getHeroDesc()
    {
        return heroDesc;
    }

    public void setHeroDesc(string heroDesc)
    {
        this.heroDesc = heroDesc;
    }

    public string getClothesDesc()
    {
        return clothesDesc;
    }

    public void setClothesDesc(string clothesDesc)
    {
        this.clothesDesc = clothesDesc;
    }

    //1 为穿上多一颗心
    public int getAddHp()
    {
        return addHp;
    }

    /// <summary>
    /// Stored as given, with no check that keeps it to 0 or 1.
    /// </summary>
    public void setAddHp(int addHp)
    {
        this.addHp = addHp;
    }

    /// <summary>
    /// The raw string from the last setUnlockCost, or null before any call.
    /// </summary>
    public string getUnlockCostStr()
    {
        return unlockCostStr;
    }

    /// <summary>
    /// Returns the stored dictionary itself, so a caller that edits it changes this outfit's cost.
    /// </summary>
    public Dictionary<int, int> getUnlockCostDic()
    {
        return unlockCostDic;
    }

    public void setUnlockCost(string unlockCost)
    {
        this.unlockCostStr = unlockCost;
        // Entries split on ';' and pairs on ',', so "3011,10;3012,500" gives item 3011 with count
        // 10 and item 3012 with count 500.
        unlockCostDic = MySpliteStringUtil.SpliteStringToDic_Int_Int(unlockCost, ';', ',');
    }

    public string getUnlockPriceDesc()
    {
        return unlockPriceDesc;
    }

    public void setUnlockPriceDesc(string unlockPriceDesc)
    {
        this.unlockPriceDesc = unlockPriceDesc;
    }

    //0 无短代，1 跳星星充值，2、3 跳宝石充值，其它为短代计费点
    public int getUnLockSMSId()
    {
        return unLockSMSId;
    }

    public void setUnLockSMSId(int unLockSMSId)
    {
        this.unLockSMSId = unLockSMSId;
    }

    public int getCustomId()
    {
        return customId;
    }

    public void setCustomId(int customId)
    {
        this.customId = customId;
    }

    public int getCollectionUnlockNum()
    {
        return collectionUnlockNum;
    }

    public void setCollectionUnlockNum(int collectionUnlockNum)
    {
        this.collectionUnlockNum = collectionUnlockNum;
    }
}
