/*
 * Two tile name states; HaveGet is 0, the default value.
 */
namespace DataAccess
{
    public enum TileNameType
    {
        HaveGet,
        NotGet,
    }
}
