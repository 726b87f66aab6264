/// <summary>
/// GamePlay compares HeroController.heroLiveStatus, a HeroLiveStatus, with this name.
/// </summary>
public class HeroLiveStatusEnum
{
    public const HeroLiveStatus Dead = HeroLiveStatus.Dead;
}
