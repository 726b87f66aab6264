/// <summary>
/// Fixed hero ids used to look up hero config; ids 1005 to 1008 are not defined here.
/// </summary>
public class HeroBasicId
{
    /// <summary>
    /// 喜羊羊
    /// </summary>
    public static int XYY = 1001;

    /// <summary>
    /// 慢羊羊
    /// </summary>
    public static int MYY = 1002;

    /// <summary>
    /// 懒洋洋
    /// </summary>
    public static int LYY = 1003;

    public static int XHH = 1004;

    /// <summary>
    /// 村长
    /// </summary>
    public static int CUNZHANG = 1009;
}
