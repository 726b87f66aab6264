/// <summary>
/// Gift bag kinds. GiftBagModel.Type holds one of these, and the class summary ties the Goods
/// format to it.
/// </summary>
public enum GiftBagEnum
{
    HeroGift,
    Recharge,
    ShopItem,
    CunZhangZhuFu,
    ZhiZunDaoJuLiBao,
}
