/// <summary>
/// The value indexes the skill's effect list; the persistent effect is slot 0.
/// </summary>
public enum EffectType
{
    Life,
    Start,
    End,
}
