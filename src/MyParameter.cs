/*
 * Shared static settings read by name elsewhere: prices, item, clothes, hero and achievement ids,
 * loop lengths and other ids.
 */
using UnityEngine;

public class MyParameter
{
    public static int luckDrawPrice = 500;
    public static int resetNickNamePrice = 10;
    public static int resetNickNameItemId = 3011;
    /// <summary>
    /// Read from PlayerSession when the class's static fields are initialized, so
    /// PlayerSession.getInstance() must be usable before any MyParameter field is first read.
    /// </summary>
    public static int luckDrawCostId = PlayerSession.getInstance().GoldCoinItemId;
    public static int shouHuaId = 3013;
    public static int yiFuId = 3014;
    public static int weiJingId = 3015;
    public static int lingDangId = 3016;
    public static int xyyUnlockNum = 50;
    public static int moRenLuckDrawPrizeId = 9014;
    public static int xyyMoRenClothesId = 95001;
    /// <summary>
    /// ChangeClothesPanel sends this id and myyMoRenClothesId to gift offers instead of direct
    /// purchase.
    /// </summary>
    public static int xyyCunJieClothesId = 95002;
    public static int myyMoRenClothesId = 95003;
    public static int lyyMoRenClothesId = 95004;
    public static int xhhMoRenClothesId = 95005;
    public static int xxxMoRenClothesId = 95006;
    public static int fyyMoRenClothesId = 95007;
    public static int moRenUnlockClothes = 9527;
    public static int moRenAchieveModelId = 10261;
    public static int xyyHeroId = 1001;
    public static int myyHeroId = 1002;
    public static int lyyHeroId = 1003;
    public static int xhhHeroId = 1004;
    public static int xxxHeroId = 1005;
    public static int fyyHeroId = 1006;
    public static int signInLoopDays = 7;
    public static float topFloatSpeed = 27;
    public static string Screenshotfilename = "myshare.png";
    public static int unlockHeroCountAchieveId = 10161;
    /// <summary>
    /// Values of PlayerSession.MasterNowId, the village head gift the SDK switches on.
    /// </summary>
    public const int CunZhangZhuFu_ID = 1;
    /// <summary>
    /// ItemBuyPanel switches on these same values as literals, and there 0 also picks the ZhuFu
    /// prefab.
    /// </summary>
    public const int CunZhangLiWu_ID = 2;
    public const int CunZhangXinFaMing_ID = 3;
    public static int ID_AUDIO_CLICK = 14024;
    public static int ID_AUDIO_START_GAME = 14025;
    public static int UnSignIn = 0;
    public static int UnFinishGuide = 0;
    public static int un_unlockState = 0;
}
