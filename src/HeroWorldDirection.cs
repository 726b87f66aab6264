/// <summary>
/// Clockwise headings: adding one turns right, and adding three (mod 4) turns left.
/// </summary>
public enum HeroWorldDirection
{
    Forward,
    Right,
    Back,
    Left,
}
