/// <summary>
/// Daily quest kinds in four groups: accumulate, once, item buy and luck draw. Each base value is
/// followed by its variants.
/// </summary>
public enum DailyQuestType
{
    AccumulateType,
    AccumulateType_Distance,
    AccumulateType_GoldCoin,
    OnceType,
    OnceType_Distance,
    ItemBuyType,
    ItemBuyType_FeiXingQi,
    ItemBuyType_XiChenQi,
    ItemBuyType_HuDun,
    ItemBuyType_ShuangBeiXingXing,
    LuckDrawType,
    LuckDrawType_one,
}
