/// <summary>
/// Ten tile sort kinds, five plain then five First5, valued 0 to 9.
/// </summary>
public enum TileSortTypeEnum
{
    TypeA,
    TypeB,
    TypeC,
    TypeD,
    TypeE,
    TypeFirst5A,
    TypeFirst5B,
    TypeFirst5C,
    TypeFirst5D,
    TypeFirst5E,
}
