/// <summary>
/// 礼品码：code 对应的奖励，类型 1 物品，2 皮肤
/// </summary>
public class GiftCodeModel
{
    /// <summary>
    /// Code string, kept as given with no normalisation.
    /// </summary>
    private string code;
    /// <summary>
    /// The reward type as a raw int. Values other than 1 and 2 are accepted unchecked.
    /// </summary>
    private int itemType;
    /// <summary>
    /// Holds an item id or a clothes id, depending on itemType.
    /// </summary>
    private int itemOrClothesId;

    public string getCode()
    {
        return code;
    }

    public void setCode(string code)
    {
        this.code = code;
    }

    public int getItemType()
    {
        return itemType;
    }

    public void setItemType(int itemType)
    {
        this.itemType = itemType;
    }

    public int getItemOrClothesId()
    {
        return itemOrClothesId;
    }

    public void setItemOrClothesId(int itemOrClothesId)
    {
        this.itemOrClothesId = itemOrClothesId;
    }
}
