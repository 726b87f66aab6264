/// <summary>
/// Holds one player's profile as plain mutable state: identity, running totals and best values,
/// several free-form string fields, and many int fields used as yes/no flags. Every property is a
/// direct get/set over its backing field with no validation. Any range or consistency rule between
/// fields is left to callers. Creating an instance runs the field initializers, and the player name
/// initializer calls into ConfigContext, so that context must be ready before any PlayerInfo is
/// constructed. Flags are ints rather than bools, and many of them start at 1 while most counters
/// start at 0.
/// </summary>
public class PlayerInfo
{
    /// <summary>
    /// A fresh instance starts with id 7 and level 1, not 0, until a caller assigns other values.
    /// </summary>
    private int playerId = 7;
    /// <summary>
    /// The default name is the text of alert entry 12028, fetched from ConfigContext on every
    /// construction. The lookup's result is dereferenced at once, so construction depends on that
    /// lookup returning an object.
    /// </summary>
    private string playerName = ConfigContext.GetInstance().GetAlertTextById(12028).getText();
    private int playerLevel = 1;

    /// <summary>
    /// maxGoldCoinCount, maxGoldCoinCountPre and totalGoldCoinCount start at 1, so an untouched
    /// profile reports 1 for them rather than 0.
    /// </summary>
    private int maxGoldCoinCount = 1;
    private int maxGoldCoinCountPre = 1;
    /// <summary>
    /// The count, score, distance, jump and down fields start at 0. No property compares a max with
    /// its total or with a new value, so callers must raise each max themselves.
    /// </summary>
    private int totalCount;
    private int maxCount;
    private int todayHighScore;
    private int totalDistance;
    private int maxDistance;
    private int totalGoldCoinCount = 1;
    private int totalJumpCount;
    private int maxJumpCount;
    private int totalDownCount;
    private int maxDownCount;
    /// <summary>
    /// These string fields start as empty strings rather than null, so they can be split or
    /// concatenated on a fresh instance. Their setters still accept null.
    /// </summary>
    private string heroInfoString = string.Empty;
    private string achieveString = string.Empty;
    private string itemString = string.Empty;
    private string luckDrawString = string.Empty;
    private string clothesString = string.Empty;
    private int reliveCount;
    private int roleUnlockCount;
    private string riskLevelString = string.Empty;
    private string signInString = string.Empty;
    /// <summary>
    /// signInDays, isSignIn and signInString are separate fields, and the class does nothing to
    /// keep them consistent with each other.
    /// </summary>
    private int signInDays;
    private int isSignIn;
    private int totalWeight;
    private int playerExp;
    private int totalKillBossCount;
    /// <summary>
    /// Starts at 1, like the first-time and finish flags further down.
    /// </summary>
    private int isFirstGame = 1;
    private int newPlayerGideCount;
    private int roleFullLvCount;
    private int gameTimesCount;
    private int luckDrawTimes;
    private int signInDaysCount;
    private int buyMixItemsCount;

    /// <summary>
    /// Buy and use counts are kept per item kind in separate fields. Nothing here stops a use count
    /// from exceeding the matching buy count.
    /// </summary>
    private int buyWingItemCount;
    private int buyMangetItemCount;
    private int buyShieldItemCount;
    private int buyDoubleGoldCoinItemCount;

    private int useWingItemCount;
    private int useMangetItemCount;
    private int useShieldItemCount;
    private int useDoubleGoldCoinItemCount;

    /// <summary>
    /// Every int flag in this block starts at 1 (oldDateStr is a string and is the exception). The
    /// properties accept any int, so what other values mean rests entirely with callers.
    /// </summary>
    private int isFirstPlayGame = 1;
    private int isFirstInitGame = 1;
    private int isFirstResetNickName = 1;
    private int isPlayAudio = 1;
    private int isPlayVoice = 1;
    private string oldDateStr = "2010/01/01";
    private int isFinishGuide = 1;
    private int isFinishStartGameGuide = 1;
    private int isFinishLuckDrawGuide = 1;
    private int isFinishActivityGuide = 1;
    private int isFinishFreeLuckDrawEveryDay = 1;
    private int isFinishNonCompulsoryUpgradeGuide = 1;
    private int isFinishNonComuplsoryLuckDraw = 1;
    private int isFirstEnterBossLevel = 1;

    /// <summary>
    /// These index fields start at 0, and their setters do no bounds checks.
    /// </summary>
    private int onceRunDistanceIndex;
    private int onceDownIndex;
    private int onceJumpIndex;
    private int onceGetGoldCoinIndex;
    private int onceGetScoreIndex;
    /// <summary>
    /// Set to 0 explicitly, unlike the first-time flags above, which start at 1.
    /// </summary>
    private int isFirstRelive = 0;
    /// <summary>
    /// From here down, fields without an initializer start at 0 by C# default.
    /// </summary>
    private int isTeShuYouHuiLiBaoBuyTimes;

    private int isBuyZhiZunDaoJuLiBao;

    private int todayPlayGameTimes;

    private int isBuyYangYangFuZhuang;
    private int isBuyCunZhangZhuFu;

    private int isGetDailyQuestPrize;

    private int nowTitleId;

    private int isGetGreetingPrize;

    private int collectionCount;

    private int resetNickNameTimes;

    private int isFirstPlayWuJinModelEveryday;
    private int isNewPlayerFirstPlayWuJinModel;

    private int isFirstPlayBossLevel;

    private int isGet360LoginPrize;
    private int petId;

    private int isGetEveryDaySharePrize;

    private int isFirstPlayNewVersion;

    /// <summary>
    /// Has no initializer, so ActivityString returns null on a fresh instance, unlike the other
    /// string fields, which start empty.
    /// </summary>
    private string activityString ;

    private string customParameters = string.Empty;

    /// <summary>
    /// Check for null before use, since this is the only string property that is not empty on a new
    /// instance.
    /// </summary>
    public string ActivityString
    {
        get { return activityString; }
        set { activityString = value; }
    }

    public int IsFirstRelive
    {
        get { return isFirstRelive; }
        set { isFirstRelive = value; }
    }

    #region old

    /// <summary>
    /// Returns the stored text unparsed; nothing in this class checks its format.
    /// </summary>
    public string OldDateStr
    {
        get { return oldDateStr; }
        set { oldDateStr = value; }
    }

    public int UseDoubleGoldCoinItemCount
    {
        get { return useDoubleGoldCoinItemCount; }
        set { useDoubleGoldCoinItemCount = value; }
    }

    public int UseShieldItemCount
    {
        get { return useShieldItemCount; }
        set { useShieldItemCount = value; }
    }

    public int UseMangetItemCount
    {
        get { return useMangetItemCount; }
        set { useMangetItemCount = value; }
    }

    public int UseWingItemCount
    {
        get { return useWingItemCount; }
        set { useWingItemCount = value; }
    }

    public int BuyDoubleGoldCoinItemCount
    {
        get { return buyDoubleGoldCoinItemCount; }
        set { buyDoubleGoldCoinItemCount = value; }
    }

    public int BuyShieldItemCount
    {
        get { return buyShieldItemCount; }
        set { buyShieldItemCount = value; }
    }

    public int PetId
    {
        get { return petId; }
        set { petId = value; }
    }

    public int BuyMangetItemCount
    {
        get { return buyMangetItemCount; }
        set { buyMangetItemCount = value; }
    }

    public int BuyWingItemCount
    {
        get { return buyWingItemCount; }
        set { buyWingItemCount = value; }
    }

    public int BuyMixItemsCount
    {
        get { return buyMixItemsCount; }
        set { buyMixItemsCount = value; }
    }

    public int SignInDaysCount
    {
        get { return signInDaysCount; }
        set { signInDaysCount = value; }
    }

    public int GameTimesCount
    {
        get { return gameTimesCount; }
        set { gameTimesCount = value; }
    }

    public int RoleFullLvCount
    {
        get { return roleFullLvCount; }
        set { roleFullLvCount = value; }
    }

    public int PlayerId
    {
        get { return playerId; }
        set { playerId = value; }
    }

    /// <summary>
    /// Replaces the config-derived default name; null or empty values are stored as given.
    /// </summary>
    public string PlayerName
    {
        get { return playerName; }
        set { playerName = value; }
    }

    public int PlayerLevel
    {
        get { return playerLevel; }
        set { playerLevel = value; }
    }

    /// <summary>
    /// MaxGoldCoinCount and MaxGoldCoinCountPre are independent fields; setting one leaves the
    /// other unchanged.
    /// </summary>
    public int MaxGoldCoinCount
    {
        get { return maxGoldCoinCount; }
        set { maxGoldCoinCount = value; }
    }

    public int MaxGoldCoinCountPre
    {
        get { return maxGoldCoinCountPre; }
        set { maxGoldCoinCountPre = value; }
    }

    public int TotalCount
    {
        get { return totalCount; }
        set { totalCount = value; }
    }

    public int MaxCount
    {
        get { return maxCount; }
        set { maxCount = value; }
    }

    public int TodayHighScore
    {
        get { return todayHighScore; }
        set { todayHighScore = value; }
    }

    public int TotalDistance
    {
        get { return totalDistance; }
        set { totalDistance = value; }
    }

    public int NewPlayerGideCount
    {
        get { return newPlayerGideCount; }
        set { newPlayerGideCount = value; }
    }

    public int MaxDistance
    {
        get { return maxDistance; }
        set { maxDistance = value; }
    }

    public int TotalGoldCoinCount
    {
        get { return totalGoldCoinCount; }
        set { totalGoldCoinCount = value; }
    }

    public int TotalJumpCount
    {
        get { return totalJumpCount; }
        set { totalJumpCount = value; }
    }

    public int MaxJumpCount
    {
        get { return maxJumpCount; }
        set { maxJumpCount = value; }
    }

    public int TotalDownCount
    {
        get { return totalDownCount; }
        set { totalDownCount = value; }
    }

    public int MaxDownCount
    {
        get { return maxDownCount; }
        set { maxDownCount = value; }
    }

    public int ReliveCount
    {
        get { return reliveCount; }
        set { reliveCount = value; }
    }

    public int RoleUnlockCount
    {
        get { return roleUnlockCount; }
        set { roleUnlockCount = value; }
    }

    public string HeroInfoString
    {
        get { return heroInfoString; }
        set { heroInfoString = value; }
    }

    public string AchieveString
    {
        get { return achieveString; }
        set { achieveString = value; }
    }

    public string ItemString
    {
        get { return itemString; }
        set { itemString = value; }
    }

    public string ClothesString
    {
        get { return clothesString; }
        set { clothesString = value; }
    }

    public string RiskLevelString
    {
        get { return riskLevelString; }
        set { riskLevelString = value; }
    }

    public string SignInString
    {
        get { return signInString; }
        set { signInString = value; }
    }

    public int IsFirstGame
    {
        get { return isFirstGame; }
        set { isFirstGame = value; }
    }

    public int SignInDays
    {
        get { return signInDays; }
        set { signInDays = value; }
    }

    public int IsSignIn
    {
        get { return isSignIn; }
        set { isSignIn = value; }
    }

    public int TotalWeight
    {
        get { return totalWeight; }
        set { totalWeight = value; }
    }

    public string LuckDrawString
    {
        get { return luckDrawString; }
        set { luckDrawString = value; }
    }

    public int LuckDrawTimes
    {
        get { return luckDrawTimes; }
        set { luckDrawTimes = value; }
    }

    /// <summary>
    /// Stored as a raw number. This class does not turn experience into playerLevel, so callers
    /// must update PlayerLevel themselves when experience changes.
    /// </summary>
    public int PlayerExp
    {
        get { return playerExp; }
        set { playerExp = value; }
    }

    public int IsPlayAudio
    {
        get { return isPlayAudio; }
        set { isPlayAudio = value; }
    }

    public int IsPlayVoice
    {
        get { return isPlayVoice; }
        set { isPlayVoice = value; }
    }

    public int TotalKillBossCount
    {
        get { return totalKillBossCount; }
        set { totalKillBossCount = value; }
    }

    /// <summary>
    /// IsFirstPlayGame, IsFirstInitGame and IsFirstGame are three distinct fields; changing one
    /// leaves the others as they were.
    /// </summary>
    public int IsFirstPlayGame
    {
        get { return isFirstPlayGame; }
        set { isFirstPlayGame = value; }
    }

    public int IsFinishGuide
    {
        get { return isFinishGuide; }
        set { isFinishGuide = value; }
    }

    public int IsFinishStartGameGuide
    {
        get { return isFinishStartGameGuide; }
        set { isFinishStartGameGuide = value; }
    }

    public int IsFinishLuckDrawGuide
    {
        get { return isFinishLuckDrawGuide; }
        set { isFinishLuckDrawGuide = value; }
    }

    public int IsFinishActivityGuide
    {
        get { return isFinishActivityGuide; }
        set { isFinishActivityGuide = value; }
    }

    public int IsFinishNonCompulsoryUpgradeGuide
    {
        get { return isFinishNonCompulsoryUpgradeGuide; }
        set { isFinishNonCompulsoryUpgradeGuide = value; }
    }

    public int IsFinishNonComuplsoryLuckDraw
    {
        get { return isFinishNonComuplsoryLuckDraw; }
        set { isFinishNonComuplsoryLuckDraw = value; }
    }

    public int IsTeShuYouHuiLiBaoBuyTimes
    {
        get { return isTeShuYouHuiLiBaoBuyTimes; }
        set { isTeShuYouHuiLiBaoBuyTimes = value; }
    }

    public int IsFirstInitGame
    {
        get { return isFirstInitGame; }
        set { isFirstInitGame = value; }
    }

    public int IsFirstEnterBossLevel
    {
        get { return isFirstEnterBossLevel; }
        set { isFirstEnterBossLevel = value; }
    }

    public int OnceGetGoldCoinIndex
    {
        get { return onceGetGoldCoinIndex; }
        set { onceGetGoldCoinIndex = value; }
    }

    public int OnceJumpIndex
    {
        get { return onceJumpIndex; }
        set { onceJumpIndex = value; }
    }

    public int OnceDownIndex
    {
        get { return onceDownIndex; }
        set { onceDownIndex = value; }
    }

    public int OnceRunDistanceIndex
    {
        get { return onceRunDistanceIndex; }
        set { onceRunDistanceIndex = value; }
    }

    public int OnceGetScoreIndex
    {
        get { return onceGetScoreIndex; }
        set { onceGetScoreIndex = value; }
    }

    public int IsFinishFreeLuckDrawEveryDay
    {
        get { return isFinishFreeLuckDrawEveryDay; }
        set { isFinishFreeLuckDrawEveryDay = value; }
    }

    public int IsFirstResetNickName
    {
        get { return isFirstResetNickName; }
        set { isFirstResetNickName = value; }
    }

    public int IsBuyZhiZunDaoJuLiBao
    {
        get { return isBuyZhiZunDaoJuLiBao; }
        set { isBuyZhiZunDaoJuLiBao = value; }
    }

    /// <summary>
    /// TodayPlayGameTimes, TodayHighScore and the Everyday flags are never reset by this class, so
    /// any daily reset must be done by a caller.
    /// </summary>
    public int TodayPlayGameTimes
    {
        get { return todayPlayGameTimes; }
        set { todayPlayGameTimes = value; }
    }

    public int IsBuyYangYangFuZhuang
    {
        get { return isBuyYangYangFuZhuang; }
        set { isBuyYangYangFuZhuang = value; }
    }

    public int IsBuyCunZhangZhuFu
    {
        get { return isBuyCunZhangZhuFu; }
        set { isBuyCunZhangZhuFu = value; }
    }

    public int IsGetDailyQuestPrize
    {
        get { return isGetDailyQuestPrize; }
        set { isGetDailyQuestPrize = value; }
    }

    public int NowTitleId
    {
        get { return nowTitleId; }
        set { nowTitleId = value; }
    }

    public int IsGetGreetingPrize
    {
        get { return isGetGreetingPrize; }
        set { isGetGreetingPrize = value; }
    }

    public int CollectionCount
    {
        get { return collectionCount; }
        set { collectionCount = value; }
    }

    public int ResetNickNameTimes
    {
        get { return resetNickNameTimes; }
        set { resetNickNameTimes = value; }
    }


    public int IsFirstPlayWuJinModelEveryday
    {
        get { return isFirstPlayWuJinModelEveryday; }
        set { isFirstPlayWuJinModelEveryday = value; }
    }

    public int IsNewPlayerFirstPlayWuJinModel
    {
        get { return isNewPlayerFirstPlayWuJinModel; }
        set { isNewPlayerFirstPlayWuJinModel = value; }
    }

    /// <summary>
    /// Reads and writes isFirstPlayBossLevel; the property name and field name differ, so search
    /// for both when tracing this value.
    /// </summary>
    public int IsFirstPlayBossLevelEveryday
    {
        get { return isFirstPlayBossLevel; }
        set { isFirstPlayBossLevel = value; }
    }

    public int IsGet360LoginPrize
    {
        get { return isGet360LoginPrize; }
        set { isGet360LoginPrize = value; }
    }

    public int IsGetEveryDaySharePrize
    {
        get { return isGetEveryDaySharePrize; }
        set { isGetEveryDaySharePrize = value; }
    }

    public int IsFirstPlayNewVersion
    {
        get { return isFirstPlayNewVersion; }
        set { isFirstPlayNewVersion = value; }
    }

    /// <summary>
    /// Starts as an empty string and is stored without parsing.
    /// </summary>
    public string CustomParameters
    {
        get { return customParameters; }
        set { customParameters = value; }
    }
    #endregion
}
