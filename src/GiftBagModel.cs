/// <summary>
/// 礼包配置。Goods 按类型：英雄礼包和道具礼包是 "1,服装id;2,物品id,数量"，充值礼包是充值id，商城礼包是商品id
/// </summary>
public class GiftBagModel
{
    /// <summary>
    /// All properties below are plain wrappers over these fields, with no checks.
    /// </summary>
    private int id;
    private GiftBagEnum type;
    private int heroId;
    private string goods;
    private int sms;
    private string showPrice;
    private int showOrder;
    private int isDisappear;

    public int Id { get { return id; } set { id = value; } }

    public GiftBagEnum Type { get { return type; } set { type = value; } }

    public int HeroId { get { return heroId; } set { heroId = value; } }

    /// <summary>
    /// Raw Goods string. This property neither parses it nor checks it against Type, so a
    /// mismatched format passes through.
    /// </summary>
    public string Goods { get { return goods; } set { goods = value; } }

    public int SMS { get { return sms; } set { sms = value; } }

    /// <summary>
    /// The shown price, held as a string rather than a number.
    /// </summary>
    public string ShowPrice { get { return showPrice; } set { showPrice = value; } }

    /// <summary>
    /// Ordering value stored as given. Nothing in this class sorts by it.
    /// </summary>
    public int ShowOrder { get { return showOrder; } set { showOrder = value; } }

    //购买后是否隐藏
    public int IsDisappear { get { return isDisappear; } set { isDisappear = value; } }
}
