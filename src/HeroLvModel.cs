/// <summary>
/// 英雄等级配置：该等级的血量、表现分加成、升到该级的花费（"物品id,数量"）和付费方式
/// </summary>
public class HeroLvModel
{
    /// <summary>
    /// Lv, HP and GoldCoinAddition are only stored here; each property below reads and writes its
    /// field directly, with no range checks.
    /// </summary>
    private int lv;
    private int hp;
    private float goldCoinAddition;
    private string lvUpCost;
    private HeroLvUpEnum lvUpType;
    /// <summary>
    /// SkillState is an int kept exactly as given; this class puts no limit on its values.
    /// </summary>
    private int skillState;

    public int Lv { get { return lv; } set { lv = value; } }

    public int HP { get { return hp; } set { hp = value; } }

    public float GoldCoinAddition { get { return goldCoinAddition; } set { goldCoinAddition = value; } }

    public string LvUpCost { get { return lvUpCost; } set { lvUpCost = value; } }

    public HeroLvUpEnum LvUpType { get { return lvUpType; } set { lvUpType = value; } }

    public int SkillState { get { return skillState; } set { skillState = value; } }
}
