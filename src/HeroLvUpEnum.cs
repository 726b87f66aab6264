/// <summary>
/// How a level-up is paid, read through HeroLvModel.LvUpType: None, Coin or SMS.
/// </summary>
public enum HeroLvUpEnum
{
    None,
    Coin,
    SMS,
}
