/// <summary>
/// Run positions, with air as the only member.
/// </summary>
public enum RunPositions
{
    air,
}
