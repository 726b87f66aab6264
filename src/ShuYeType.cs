/// <summary>
/// A two-state switch with Start as its zero value and Stop.
/// </summary>
public enum ShuYeType
{
    Start,
    Stop,
}
