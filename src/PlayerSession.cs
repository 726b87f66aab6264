/*
 * Holds the one player session, created on first use: a PlayerInfo read from PlayerPrefs JSON,
 * per-run state, controller references and caches over configuration models. Most Save methods
 * change PlayerInfo and call SaveSession, which writes the whole PlayerInfo back as JSON and
 * flushes PlayerPrefs; pets, daily quests, collections, greetings, volumes and a few counters sit
 * under their own keys. Records shaped "id,v1,v2;id,..." are read by ReadRecords, changed through
 * Record and written by WriteRecords. Loaded values are copied onto the shared models
 * ConfigContext returns. Item, hero and clothes caches remember their source string and rebuild
 * when it changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using MiniJSON;

/// <summary>
/// 玩家会话：唯一的 PlayerInfo 存档（启动时读入，每次 Save/Reset 改动后写回 PlayerPrefs），加上各脚本共用的运行时状态
/// </summary>
public class PlayerSession
{
    /// <summary>
    /// The one PlayerPrefs key that holds the whole PlayerInfo as JSON; SaveSession overwrites it
    /// in full each time.
    /// </summary>
    private const string PlayerInfoKey = "PlayerInfo";

    private static PlayerSession instance = null;

    private PlayerInfo playerInfo;

    private string netWorkData;

    /// <summary>
    /// The session, and with it the PlayerPrefs load and pet load, is built on the first call;
    /// every later call returns that same object.
    /// </summary>
    public static PlayerSession getInstance()
    {
        if (instance == null)
        {
            instance = new PlayerSession();
        }
        return instance;
    }

    /// <summary>
    /// 新玩家用 PlayerInfo 的默认值，老玩家用存档覆盖
    /// </summary>
    private PlayerSession()
    {
        playerInfo = new PlayerInfo();
        // With no saved key the fresh PlayerInfo is used as constructed and is first written to
        // PlayerPrefs only when some Save method runs.
        if (PlayerPrefs.HasKey(PlayerInfoKey))
        {
            JSONUtil.JsonToModifiedModel(playerInfo, PlayerPrefs.GetString(PlayerInfoKey));
        }
        //宝箱抽奖按配置表的权重总和随机
        playerInfo.TotalWeight = TotalWeight;
    }

    public PlayerInfo PlayerInfo
    {
        get { return playerInfo; }
    }

    /// <summary>
    /// 把整个存档写回 PlayerPrefs
    /// </summary>
    public void SaveSession()
    {
        // The local save text is the same JSON that GetUpLoadingPlayInfo hands out for upload, so
        // both always match.
        PlayerPrefs.SetString(PlayerInfoKey, GetUpLoadingPlayInfo());
        // PlayerPrefs.Save flushes at once, so every Save method that ends in SaveSession costs
        // one write of the full record.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 上传服务器的存档：整个 PlayerInfo 的文本
    /// </summary>
    public string GetUpLoadingPlayInfo()
    {
        return JSONUtil.OneObjectToJsonData(playerInfo);
    }

    /// <summary>
    /// 登录时服务器返回的存档，SyncNetWorkData 时用它恢复
    /// </summary>
    public string NetWorkData
    {
        get { return netWorkData; }
        set { netWorkData = value; }
    }

    public void SyncNetWorkData()
    {
        // Without server data set through NetWorkData this does nothing; otherwise the server JSON
        // is laid over the current PlayerInfo and saved. The item, hero and clothes caches notice
        // the replaced strings and rebuild on next use.
        if (string.IsNullOrEmpty(netWorkData))
        {
            return;
        }
        JSONUtil.JsonToModifiedModel(playerInfo, netWorkData);
        SaveSession();
    }

    #region 本局的运行状态、各控制器引用、玩家资料与设置、排行榜

    private const string TotalUserCountKey = "TotalUserCount";
    private const string MusicVolumeKey = "MusicVolume";
    private const string VoiceVolumeKey = "VoiceVolume";

    private int playScore;
    private int playGoldCoins;
    // 本局得到、还没存进星星道具的数量
    private int unsavedGoldCoins;
    private float biaoXianFen;

    /// <summary>
    /// Read as the session is built, so the last count saved by SaveTotalUserCount is available
    /// before the server answers.
    /// </summary>
    private int allPlayerCount = PlayerPrefs.GetInt(TotalUserCountKey, 0);
    private List<RankListModel> top20List = new List<RankListModel>();

    #region 控制器
    public HeroController heroController;
    public HeroMoveController heroMoveController;
    public ItemController itemController;
    public SkillController skillController;
    public MapController mapController;
    public GoldBoxController goldBoxController;
    public ShowGetGoldCoinController ShowSocreController;
    #endregion

    #region 本局状态
    public bool IsCanUseItem { get; set; } = true;
    public bool IsShowUIPanel { get; set; }
    public bool IsShowMask { get; set; }
    public bool IsShowPause { get; set; }
    public bool IsShowRechargeTipsOnGamePlay { get; set; }
    public bool IsShowSetlementPop { get; set; }
    public bool IsStartGameClickPop { get; set; }
    public bool IsViewSuperMaketOnPausePop { get; set; }
    // 游戏启动后的第一个主界面先弹开始界面
    public bool ShowStartGameSetting { get; set; } = true;
    public bool IsFromGamePlayToMainMenu { get; set; }
    public bool IsVictory { get; set; }
    public bool IsGetWing { get; set; }
    public bool IsGetMagent { get; set; }
    public bool IsGetShield { get; set; }
    public bool ShieldDisappeared { get; set; }
    // 开场护盾每局只给一次
    public bool LyyFirstShield { get; set; } = true;
    public int FreeRebornRecourse { get; set; }
    // 有复活被动技能的英雄开局时置 0
    public int IsEveryTimeFirstRelive { get; set; } = 1;
    public int IsReviveTimes { get; set; }
    public int PlayDistance { get; set; }
    // 下一次提示跑到多少米：先 500，之后每 1000
    public int ShowDistance { get; set; } = 500;
    public int MapTileCount { get; set; }
    public int BossHp { get; set; }
    public BossLightingSkill NowBossLightingSkill { get; set; }
    // 活动模式剩余时间（秒）
    public float RemainTime { get; set; }
    public int PlayActivityGoldCoins { get; set; }
    // 双倍星星时为 2
    public int GoldCoinStep { get; set; } = 1;
    public GameSceneTypeEnum gameSceneTime = GameSceneTypeEnum.Normal;
    public bool isHTLCatchHero;
    public bool isGM;
    public bool isCanLogOut = true;
    public bool isCanShareNow = true;
    public float dpi;
    // 改名时先放这里，SaveNickName 时写进存档
    public string nickName;
    #endregion

    public int GetPlayScore()
    {
        return playScore;
    }

    // 加分
    public void setPlayScore(int score)
    {
        // Only ResetDataInStarNewGame zeroes the total, so the settlement screen can still read it
        // after ResetSessionData has run.
        playScore += score;
    }

    public int GetPlayGoldCoins()
    {
        return playGoldCoins;
    }

    // 加星星，离开本局时（ResetSessionData）存进星星道具
    public void setGoldCoins(int count)
    {
        // playGoldCoins is the run total for display; unsavedGoldCoins is the part not yet banked.
        // ResetSessionData banks and zeroes the latter, so the same stars are not saved twice.
        playGoldCoins += count;
        unsavedGoldCoins += count;
    }

    public float GetBiaoXianFen()
    {
        return biaoXianFen;
    }

    // 加表现分
    public void setBiaoXianFen(float score)
    {
        biaoXianFen += score;
    }

    // 抽奖权重总和
    public int TotalWeight
    {
        get
        {
            int total = 0;
            // Recomputed on every get by walking the whole lucky-draw list; an empty list gives 0,
            // and weights 10, 30 and 60 give 100.
            foreach (LuckDrawModel model in ConfigContext.GetInstance().GetLuckDrawList())
            {
                total += model.getWeight();
            }
            return total;
        }
    }

    /// <summary>
    /// 离开本局：保存本局得到的星星（活动局吃到的也算，也算进每日任务的星星收集），清掉之后用不到的本局数据；得分和星星留给结算界面，开新局时清零
    /// </summary>
    public void ResetSessionData()
    {
        // Example: 40 stars picked up in the run plus 10 activity stars adds 50 to item 3012 and
        // reports 50 to the daily star-collection quest.
        int stars = unsavedGoldCoins + PlayActivityGoldCoins;
        SaveItemCount(GoldCoinItemId, stars);
        DailyQuestController.GetInstance().DoDailyQuest(DailyQuestType.AccumulateType, DailyQuestType.AccumulateType_GoldCoin, stars);
        // Zeroed before the save, so a second call in the same run banks nothing more.
        unsavedGoldCoins = 0;
        biaoXianFen = 0;
        PlayDistance = 0;
        MapTileCount = 0;
        PlayActivityGoldCoins = 0;
        RemainTime = 0;
        // Back to normal mode, so later SaveGreetingIsGet calls treat pickups as invitation
        // letters again.
        NowActivityId = 0;
        SaveSession();
    }

    /// <summary>
    /// 开始新的一局
    /// </summary>
    public void ResetDataInStarNewGame()
    {
        // Clears every per-run counter and flag. PlayerInfo and the saved records are left alone,
        // so nothing is written to PlayerPrefs here.
        playScore = 0;
        playGoldCoins = 0;
        // Stars from a run left without ResetSessionData are dropped here unbanked, so
        // ResetSessionData must come first when a run ends.
        unsavedGoldCoins = 0;
        biaoXianFen = 0;
        PlayDistance = 0;
        ShowDistance = 500;
        MapTileCount = 0;
        PlayActivityGoldCoins = 0;
        RemainTime = 0;
        GoldCoinStep = 1;
        BossHp = 0;
        NowBossLightingSkill = null;
        FreeRebornRecourse = 0;
        IsEveryTimeFirstRelive = 1;
        LyyFirstShield = true;
        IsReviveTimes = 0;
        IsCanUseItem = true;
        IsVictory = false;
        IsGetWing = false;
        IsGetMagent = false;
        IsGetShield = false;
        ShieldDisappeared = false;
        IsShowPause = false;
        IsViewSuperMaketOnPausePop = false;
        IsShowSetlementPop = false;
        isHTLCatchHero = false;
        redBagCount = 0;
        goldBoxCount = 0;
    }

    #region 按 key 保存的数据（定时产出道具用，重启后还在）
    /// <summary>
    /// These read PlayerPrefs directly rather than PlayerInfo, so they are not part of the uploaded
    /// text and SyncNetWorkData does not replace them.
    /// </summary>
    public void GetSessionIntValue(string key, int defaultValue, out int value)
    {
        value = PlayerPrefs.GetInt(key, defaultValue);
    }

    public void GetSessionStringValue(string key, string defaultValue, out string value)
    {
        value = PlayerPrefs.GetString(key, defaultValue);
    }

    public void SetSessionStringValue(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.Save();
    }
    #endregion

    #region 玩家资料
    public void SavePlayerId(int playerId)
    {
        playerInfo.PlayerId = playerId;
        SaveSession();
    }

    public void SaveNickName()
    {
        // Copies the pending nickName field, so it must be set before this call or its earlier
        // value is saved.
        playerInfo.PlayerName = nickName;
        SaveSession();
    }

    // 改名次数加 times
    public void SaveResetNickNameTimes(int times)
    {
        // The count grows by times; a negative value such as -1 lowers it by one.
        playerInfo.ResetNickNameTimes += times;
        SaveSession();
    }

    // 第一次免费改名已用掉
    public void SaveFinishFirstResetNickName()
    {
        playerInfo.IsFirstResetNickName = 0;
        SaveSession();
    }

    public void SaveHaveGet360LoginPrize()
    {
        playerInfo.IsGet360LoginPrize = 1;
        SaveSession();
    }

    // 1 已领每日分享奖励，0 新的一天重置
    public void SaveIsGetSharePrize(int isGet)
    {
        playerInfo.IsGetEveryDaySharePrize = isGet;
        SaveSession();
    }

    public void SavePlayerMaxCountAndTotalCount(int score)
    {
        // Example: with MaxCount 800, a score of 500 keeps 800 and adds 500 to TotalCount; a score
        // of 900 raises MaxCount to 900.
        playerInfo.MaxCount = Math.Max(playerInfo.MaxCount, score);
        playerInfo.TotalCount += score;
        SaveSession();
    }

    public void SavePlayerTodayHighScore(int score)
    {
        // Keeps the larger of the saved and new scores; ResetPlayerTodayHighScore is the only path
        // here that lowers it.
        playerInfo.TodayHighScore = Math.Max(playerInfo.TodayHighScore, score);
        SaveSession();
    }

    public void ResetPlayerTodayHighScore()
    {
        playerInfo.TodayHighScore = 0;
        SaveSession();
    }

    // 冒险关卡得到的最多星数
    public void SaveGetStarCount(int riskLevelId, int starCount)
    {
        // Risk-level records hold unlock, finish and stars at indexes 0, 1 and 2. Record pads a
        // missing or short entry to three zeros so that index 2 exists. The stars are overwritten
        // with starCount as given, without comparing to the old value.
        Dictionary<int, int[]> records = ReadRecords(playerInfo.RiskLevelString);
        Record(records, riskLevelId, 3)[2] = starCount;
        playerInfo.RiskLevelString = WriteRecords(records);
        SaveSession();
    }
    #endregion

    #region 设置
    public void SaveMusicState(MusicStatueEnum state)
    {
        // Stores the enum's int value: OFF is 0 and ON is 1.
        playerInfo.IsPlayAudio = (int)state;
        SaveSession();
    }

    public void SaveVoiceState(MusicStatueEnum state)
    {
        playerInfo.IsPlayVoice = (int)state;
        SaveSession();
    }

    public void SaveMusicVolume(float volume)
    {
        // Volumes are kept outside PlayerInfo under their own keys; the getters below return 1
        // when nothing was saved.
        PlayerPrefs.SetFloat(MusicVolumeKey, volume);
        PlayerPrefs.Save();
    }

    public void SaveVoiceVolume(float volume)
    {
        PlayerPrefs.SetFloat(VoiceVolumeKey, volume);
        PlayerPrefs.Save();
    }

    public float GetMusicVolume()
    {
        return PlayerPrefs.GetFloat(MusicVolumeKey, 1f);
    }

    public float GetVoiceVolume()
    {
        return PlayerPrefs.GetFloat(VoiceVolumeKey, 1f);
    }
    #endregion

    #region 排行榜
    public int AllPlayerCount
    {
        get { return allPlayerCount; }
    }

    // 服务器返回的总玩家数
    public void SaveTotalUserCount(int count)
    {
        // Kept in the field too, so AllPlayerCount reflects the new count without reading
        // PlayerPrefs again.
        allPlayerCount = count;
        PlayerPrefs.SetInt(TotalUserCountKey, count);
        PlayerPrefs.Save();
    }

    // 自己的名次，0 为未上榜
    public int MyRankList { get; set; }

    public void SetTop20(List<RankListModel> list)
    {
        // Stores the caller's list itself, so later changes the caller makes to it show up in
        // GetTop20List.
        top20List = list;
    }

    public List<RankListModel> GetTop20List()
    {
        return top20List;
    }
    #endregion

    #endregion

    #region 物品、英雄、服装、宠物和购买标记

    /// <summary>
    /// Each pet's JSON sits under this prefix followed by its id; for example, id 2 uses
    /// "PetsModel_2".
    /// </summary>
    private const string PetsKeyPrefix = "PetsModel_";

    /// <summary>
    /// 配置里英雄的等级、血量、解锁（第一次读存档前记下，存档里没有的英雄用它）
    /// </summary>
    private static Dictionary<int, int[]> heroDefaults;

    // 缓存是从哪个字符串读出的；字符串被别处换掉（如 SyncNetWorkData）时重新读
    private string itemLoaded;
    private string heroLoaded;
    private string clothesLoaded;
    /// <summary>
    /// Id-to-count map parsed from ItemString; it stays null until the first LoadItems.
    /// </summary>
    private Dictionary<int, int> itemCounts;

    // 宠物存档在会话创建时设到配置的宠物上（PetPanel 等直接读 ConfigContext 的列表）
    private bool petsLoaded = LoadPetsData();

    /// <summary>
    /// Configuration item ids. GoldCoinItemId is the star item that ResetSessionData banks each
    /// run's stars into.
    /// </summary>
    public readonly int WingtItemId = 3001;
    public readonly int MengetItemId = 3002;
    public readonly int ShieldItemId = 3003;
    public readonly int DoubleGoldCoinItemId = 3004;
    public readonly int DiamondItemId = 3011;
    public readonly int GoldCoinItemId = 3012;

    public readonly int FullLv = 5;
    public readonly int SkillFullLv = 5;

    public int selectHeroId = HeroBasicId.XYY;
    public int CurrentHeroIndex;
    public int xyyIndex;
    public bool IsNowChangeClothes;

    /// <summary>
    /// Set to the id of the first configured pet when the session is built.
    /// </summary>
    public int OnShowPetId = ConfigContext.GetInstance().GetPetsModelList()[0].ID;

    public bool isBuyItem;
    public bool isCanBuySkill = true;
    public int IsDuanDaiBuyItem;
    public bool isShowZhiZuDaoJuLiBao = true;
    public bool isShowCunZhangZhuFu = true;
    public int MasterNowId;

    #region 物品

    private void LoadItems()
    {
        // Rebuilds only when there is no map yet or ItemString differs by value from the string
        // last parsed, for example after SyncNetWorkData replaced it.
        if (itemCounts != null && itemLoaded == PlayerInfo.ItemString)
        {
            return;
        }
        itemLoaded = PlayerInfo.ItemString;
        // Entries are split on ';' and each id from its count on ','. This is the same form
        // SaveItemCount writes back.
        itemCounts = MySpliteStringUtil.SpliteStringToDic_Int_Int(itemLoaded, ';', ',');
    }

    public ItemModel GetItemModelById(int id)
    {
        LoadItems();
        ItemModel model = ConfigContext.GetInstance().GetItemById(id);
        // Writes the player's count onto the shared config model and returns that model; an id
        // never saved gets 0.
        model.count = itemCounts.GetValueOrDefault(id);
        return model;
    }

    /// <summary>
    /// change 是数量的变化，负数为消耗
    /// </summary>
    public void SaveItemCount(int id, int change)
    {
        LoadItems();
        // Example: a saved count of 20 for 3012 with change -5 stores 15, and an id not yet saved
        // starts from 0.
        itemCounts[id] = itemCounts.GetValueOrDefault(id) + change;
        List<string> records = new List<string>();
        foreach (KeyValuePair<int, int> kv in itemCounts)
        {
            records.Add(kv.Key + "," + kv.Value);
        }
        // The whole map is rewritten and the cache marker is set to the new string, so the next
        // LoadItems skips reparsing.
        PlayerInfo.ItemString = itemLoaded = string.Join(";", records);
        // Keeps the shared config model's count in step for screens that hold that model.
        ConfigContext.GetInstance().GetItemById(id).count = itemCounts[id];
        SaveSession();
    }

    #endregion

    #region 英雄

    private void LoadHeroes()
    {
        // Nothing is reloaded while HeroInfoString is the same string last loaded, so edits on the
        // shared models survive until SaveHeroes runs.
        if (heroLoaded != null && heroLoaded == PlayerInfo.HeroInfoString)
        {
            return;
        }
        List<HeroModel> heroList = ConfigContext.GetInstance().GetHeroList();
        // The defaults come from the config models only on the first load in the process, before
        // saved values are written onto those same models. Layout is level, HP, unlock, four skill
        // levels and the selected clothes, so the last five start at 0.
        if (heroDefaults == null)
        {
            heroDefaults = new Dictionary<int, int[]>();
            foreach (HeroModel hero in heroList)
            {
                heroDefaults[hero.Id] = new int[] { hero.Level, hero.HP, hero.IsUnLock, 0, 0, 0, 0, 0 };
            }
        }
        heroLoaded = PlayerInfo.HeroInfoString;
        // Starts as a copy of the defaults, then each saved entry replaces a whole hero entry by
        // id; a hero missing from the save keeps its config defaults.
        Dictionary<int, int[]> records = new Dictionary<int, int[]>(heroDefaults);
        foreach (KeyValuePair<int, int[]> saved in ReadRecords(heroLoaded))
        {
            records[saved.Key] = saved.Value;
        }
        foreach (HeroModel hero in heroList)
        {
            // Indexes 3 to 6 go to the Menget, Shield, WuDiChongCi and ScoreAddition skill types,
            // and index 7 goes to the selected clothes.
            int[] r = records[hero.Id];
            hero.Level = r[0];
            hero.HP = r[1];
            hero.IsUnLock = r[2];
            hero.SetSkillLvAndTimeByType(r[3], SkillPriceType.Menget);
            hero.SetSkillLvAndTimeByType(r[4], SkillPriceType.Shield);
            hero.SetSkillLvAndTimeByType(r[5], SkillPriceType.WuDiChongCi);
            hero.SetSkillLvAndTimeByType(r[6], SkillPriceType.ScoreAddition);
            hero.NowSelectClothesId = r[7];
        }
    }

    private void SaveHeroes()
    {
        // Built from every config hero, so the save holds all heroes in the eight-value layout
        // that LoadHeroes reads.
        Dictionary<int, int[]> records = new Dictionary<int, int[]>();
        foreach (HeroModel h in ConfigContext.GetInstance().GetHeroList())
        {
            records[h.Id] = new int[] { h.Level, h.HP, h.IsUnLock, h.MagentLv, h.ShieldLv, h.PaperAirPlaneLv, h.ScoreAdditionLv, h.NowSelectClothesId };
        }
        // Recording the new string in heroLoaded keeps the next LoadHeroes from reparsing and
        // overwriting the models.
        PlayerInfo.HeroInfoString = heroLoaded = WriteRecords(records);
        SaveSession();
    }

    /// <summary>
    /// 配置的英雄模型，带上玩家的等级、血量、解锁、技能等级和当前服装（当前服装 0 表示还没选过）
    /// </summary>
    public HeroModel GetHeroModelById(int id)
    {
        // Loads first so that the returned shared model carries the saved values; changes to it
        // are stored only through the Save methods below.
        LoadHeroes();
        return ConfigContext.GetInstance().GetHeroByID(id);
    }

    public void SaveHeroLevel(int heroId, int level, int hp)
    {
        // Going through GetHeroModelById loads all heroes first, so SaveHeroes writes the saved
        // values of the other heroes rather than bare config values.
        HeroModel hero = GetHeroModelById(heroId);
        hero.Level = level;
        hero.HP = hp;
        SaveHeroes();
    }

    public void SaveHeroUnlockInfoById(int heroId)
    {
        GetHeroModelById(heroId).IsUnLock = 1;
        SaveHeroes();
    }

    public void SaveSkillLevelAndTime(int heroId, int lv, SkillPriceType type)
    {
        GetHeroModelById(heroId).SetSkillLvAndTimeByType(lv, type);
        SaveHeroes();
    }

    public void SaveNowHeroSelectClothesId(int heroId, int clothesId)
    {
        GetHeroModelById(heroId).NowSelectClothesId = clothesId;
        SaveHeroes();
    }

    /// <summary>
    /// 新版本按等级重设血量：每个英雄的血量改成它当前等级的血量
    /// </summary>
    public void RestHeroHps()
    {
        LoadHeroes();
        foreach (HeroModel hero in ConfigContext.GetInstance().GetHeroList())
        {
            // Example: a hero at level 3 gets the HP of the level-3 entry, whatever HP it had
            // saved.
            hero.HP = ConfigContext.GetInstance().GetHeroLvByLv(hero.Level).HP;
        }
        SaveHeroes();
    }

    #endregion

    #region 服装

    /// <summary>
    /// 存档里的服装和 isMoRen 为 moRenUnlockClothes(9527) 的服装是解锁的
    /// </summary>
    private void LoadClothes()
    {
        if (clothesLoaded != null && clothesLoaded == PlayerInfo.ClothesString)
        {
            return;
        }
        clothesLoaded = PlayerInfo.ClothesString;
        // ClothesString is a comma-separated list of unlocked clothes ids, as SaveClothesIsUnlock
        // writes it.
        List<string> unlocked = new List<string>(clothesLoaded.Split(','));
        foreach (ClothesModel clothes in ConfigContext.GetInstance().GetClothesList())
        {
            // Ids are compared as text, so "12" in the list unlocks id 12 only. Every configured
            // clothes model is reset to 0 or 1 on each reload.
            clothes.IsUnLock = clothes.getIsMoRen() == MyParameter.moRenUnlockClothes || unlocked.Contains(clothes.Id.ToString()) ? 1 : 0;
        }
    }

    public ClothesModel GetClothesModelById(int id)
    {
        LoadClothes();
        return ConfigContext.GetInstance().GetClothesModelById(id);
    }

    public bool GetClothesIsUnclock(int id)
    {
        return GetClothesModelById(id).IsUnLock == 1;
    }

    public void SaveClothesIsUnlock(int id)
    {
        // The string is rebuilt from every unlocked model, including default-unlocked ones, so
        // default clothes end up in the save as well.
        GetClothesModelById(id).IsUnLock = 1;
        List<string> unlocked = new List<string>();
        foreach (ClothesModel clothes in ConfigContext.GetInstance().GetClothesList())
        {
            if (clothes.IsUnLock == 1)
            {
                unlocked.Add(clothes.Id.ToString());
            }
        }
        PlayerInfo.ClothesString = clothesLoaded = string.Join(",", unlocked);
        SaveSession();
    }

    #endregion

    #region 宠物

    /// <summary>
    /// Runs from a field initializer while the session is constructed, before the constructor body
    /// loads playerInfo, which is why it is static. Pets without a saved key keep their config
    /// values.
    /// </summary>
    private static bool LoadPetsData()
    {
        foreach (PetsModel pet in ConfigContext.GetInstance().GetPetsModelList())
        {
            // Each pet reads only its own key; the JSON is applied onto the shared config model
            // itself.
            if (PlayerPrefs.HasKey(PetsKeyPrefix + pet.ID))
            {
                ((ModelRemote)pet).JsonDataToModifiedModel(PlayerPrefs.GetString(PetsKeyPrefix + pet.ID));
            }
        }
        return true;
    }

    /// <summary>
    /// 配置的宠物列表（按 id 升序），解锁和升级状态已从存档设上
    /// </summary>
    public List<PetsModel> GetPetsModelList()
    {
        return ConfigContext.GetInstance().GetPetsModelList();
    }

    /// <summary>
    /// 宠物解锁或升级后存它的解锁状态、等级、购买次数、加成和冷却时间
    /// </summary>
    public void saveSessionPetsData(PetsModel pet)
    {
        // Writes only this pet's key and flushes, so it does not go through SaveSession and
        // SyncNetWorkData does not replace it.
        PlayerPrefs.SetString(PetsKeyPrefix + pet.ID, ((ModelRemote)pet).ModelToJsonData());
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 上场的宠物，0 为没有宠物
    /// </summary>
    public int SelectPetId
    {
        // The setter changes PlayerInfo without saving; SavePetId also writes it out.
        get { return PlayerInfo.PetId; }
        set { PlayerInfo.PetId = value; }
    }

    public void SavePetId(int petId)
    {
        PlayerInfo.PetId = petId;
        SaveSession();
    }

    #endregion

    #region 购买记录

    public void SaveHaveBuyYangYangFuZhuang()
    {
        PlayerInfo.IsBuyYangYangFuZhuang = 1;
        SaveSession();
    }

    public void SaveHaveBuyZhiZunDaoJuLiBao()
    {
        PlayerInfo.IsBuyZhiZunDaoJuLiBao = 1;
        SaveSession();
    }

    /// <summary>
    /// 特殊优惠礼包的购买次数加 times（到 5 次后不再显示）
    /// </summary>
    public void SaveTeShuYouHuiLiBaoBuyTimes(int times)
    {
        PlayerInfo.IsTeShuYouHuiLiBaoBuyTimes += times;
        SaveSession();
    }

    #endregion

    #endregion

    #region 成就、每日任务、签到、抽奖、活动、冒险关卡、引导和首次标记、局数

    /// <summary>
    /// The day's quests are kept under this PlayerPrefs key, not in PlayerInfo, so they are left
    /// out of the uploaded text.
    /// </summary>
    private const string DailyQuestKey = "DailyQuest";

    //每天的任务数
    private const int DailyQuestCount = 3;

    //本次会话中新完成、还没弹出提示的成就
    private List<AchieveModel> newFinishAchieveList = new List<AchieveModel>();

    //今天的每日任务，DailyQuestController 和界面共用这一份
    private List<DailyQusetModel> dailyQuestList;

    //当前称号的名字，称号的 id 存在 PlayerInfo.NowTitleId
    private string playerTitle;

    private int distanceAchieveIndex;
    private int nowActivityId;
    private bool isFinishActivity;
    private bool isGuide;
    private bool isGuideThrough;
    private int isUnClockGuide;
    private int playGameTimes;
    private int tipEverydayDutyTimes;
    private int tipLuckDrawTimes = 1;

    #region 运行时状态

    //跑酷中累计的距离，满 500 记一次距离成就
    public int DistanceAchieveIndex
    {
        get { return distanceAchieveIndex; }
        set { distanceAchieveIndex = value; }
    }

    //当前活动的 Id，0 表示普通（无尽）模式
    public int NowActivityId
    {
        get { return nowActivityId; }
        set { nowActivityId = value; }
    }

    public bool IsFinishActivity
    {
        get { return isFinishActivity; }
        set { isFinishActivity = value; }
    }

    //第一局的操作引导中
    public bool IsGuide
    {
        get { return isGuide; }
        set { isGuide = value; }
    }

    //引导中允许一次对应方向的操作
    public bool IsGuideThrough
    {
        get { return isGuideThrough; }
        set { isGuideThrough = value; }
    }

    //解锁或开始的引导显示中为 1
    public int IsUnClockGuide
    {
        get { return isUnClockGuide; }
        set { isUnClockGuide = value; }
    }

    //本次启动后开始的局数
    public int PlayGameTimes
    {
        get { return playGameTimes; }
        set { playGameTimes = value; }
    }

    //已完成还没领奖的每日任务数（红点）
    public int TipEverydayDutyTimes
    {
        get { return tipEverydayDutyTimes; }
        set { tipEverydayDutyTimes = value; }
    }

    //每天抽奖少于这个次数时显示红点
    public int TipLuckDrawTimes
    {
        get { return tipLuckDrawTimes; }
        set { tipLuckDrawTimes = value; }
    }

    #endregion

    #region 存档文本

    //"id,v1,v2;id,v1,v2" 读成 id -> {v1,v2}
    private static Dictionary<int, int[]> ReadRecords(string text)
    {
        Dictionary<int, int[]> records = new Dictionary<int, int[]>();
        // When SingleElements is null, the caller gets an empty map rather than an exception.
        string[][] elements = new Model.ModelStub(text).SingleElements;
        if (elements == null)
        {
            return records;
        }
        foreach (string[] element in elements)
        {
            // Field 0 is the id and the rest are values; for example, "7,1,0,3" gives 7 ->
            // {1,0,3}. A non-numeric field makes int.Parse throw, and a repeated id keeps its last
            // entry.
            int[] values = new int[element.Length - 1];
            for (int i = 1; i < element.Length; i++)
            {
                values[i - 1] = int.Parse(element[i]);
            }
            records[int.Parse(element[0])] = values;
        }
        return records;
    }

    private static string WriteRecords(Dictionary<int, int[]> records)
    {
        List<string> parts = new List<string>();
        foreach (KeyValuePair<int, int[]> pair in records)
        {
            // The reverse of ReadRecords: {7 -> {1,0,3}} becomes "7,1,0,3", with entries joined by
            // ';'.
            parts.Add(pair.Key + "," + string.Join(",", pair.Value));
        }
        return string.Join(";", parts);
    }

    //取 id 的记录，没有时加一条 size 个 0 的记录
    private static int[] Record(Dictionary<int, int[]> records, int id, int size)
    {
        int[] values;
        // A missing or too-short entry is replaced by a zero-padded array that keeps the old
        // values, so {1} with size 3 becomes {1,0,0}. The new array goes into the map, so writes
        // through the returned array reach the map.
        if (!records.TryGetValue(id, out values) || values.Length < size)
        {
            int[] full = new int[size];
            if (values != null)
            {
                Array.Copy(values, full, values.Length);
            }
            values = full;
            records[id] = values;
        }
        return values;
    }

    #endregion

    #region 成就

    //把存档的完成状态写到配置表的成就上，返回全部成就的记录
    private Dictionary<int, int[]> LoadAchieve()
    {
        Dictionary<int, int[]> records = ReadRecords(playerInfo.AchieveString);
        foreach (AchieveModel model in ConfigContext.GetInstance().GetAchieveList())
        {
            // Index 0 is finished and index 1 is prize taken. Record adds zero entries for
            // achievements the save lacks, so the returned map covers every configured
            // achievement.
            model.IsFinish = Record(records, model.Id, 2)[0];
        }
        return records;
    }

    public AchieveModel GetAchieveModelById(int id)
    {
        LoadAchieve();
        return ConfigContext.GetInstance().GetAchieveById(id);
    }

    public List<AchieveModel> GetAllAchieveModel()
    {
        LoadAchieve();
        // A new list holding the same shared models, so adding or removing entries leaves the
        // config list alone.
        return new List<AchieveModel>(ConfigContext.GetInstance().GetAchieveList());
    }

    /// <summary>
    /// 同一类型的成就共用一个进度，存在 PlayerInfo 的计数上
    /// </summary>
    public int GetAchieveOldProgress(int achieveType)
    {
        // A type not listed here returns 0.
        switch (achieveType)
        {
            case 11: return playerInfo.TotalDistance;
            case 12: return playerInfo.SignInDaysCount;
            case 13: return playerInfo.LuckDrawTimes;
            case 14: return playerInfo.RoleFullLvCount;
            case 16: return playerInfo.RoleUnlockCount;
            case 26: return playerInfo.NewPlayerGideCount;
        }
        return 0;
    }

    /// <summary>
    /// An unknown type changes nothing but still triggers a full save.
    /// </summary>
    public void SaveAchieveTotalInfo(int achieveType, int progress)
    {
        switch (achieveType)
        {
            case 11: playerInfo.TotalDistance = progress; break;
            case 12: playerInfo.SignInDaysCount = progress; break;
            case 13: playerInfo.LuckDrawTimes = progress; break;
            case 14: playerInfo.RoleFullLvCount = progress; break;
            case 16: playerInfo.RoleUnlockCount = progress; break;
            case 26: playerInfo.NewPlayerGideCount = progress; break;
        }
        SaveSession();
    }

    //完成的成就同时记为新完成，等着弹出提示
    public void SaveAchieveModelIsFinish(int id)
    {
        Dictionary<int, int[]> records = LoadAchieve();
        // Loading first fills the map with every configured achievement, so the rewrite keeps
        // every other achievement's state.
        Record(records, id, 2)[0] = 1;
        playerInfo.AchieveString = WriteRecords(records);
        AchieveModel model = ConfigContext.GetInstance().GetAchieveById(id);
        model.IsFinish = 1;
        // Queued on every call, so marking the same id twice queues it twice.
        newFinishAchieveList.Add(model);
        SaveSession();
    }

    //领取了成就奖励
    public void SaveAchieveModelIsGet(int id)
    {
        Dictionary<int, int[]> records = LoadAchieve();
        // Only index 1 is set; the finished flag at index 0 stays as saved.
        Record(records, id, 2)[1] = 1;
        playerInfo.AchieveString = WriteRecords(records);
        SaveSession();
    }

    //选为当前称号
    public void SaveAchieveModelIsSelect(int id)
    {
        // Only the id is stored; the title text set through ChangePlayerTitle lives in memory
        // only.
        playerInfo.NowTitleId = id;
        SaveSession();
    }

    public void ChangePlayerTitle(string title)
    {
        playerTitle = title;
    }

    /// <summary>
    /// 从这一类型的第一个成就沿 nextId 找第一个还没领奖的，都领过了返回 null
    /// </summary>
    public AchieveModel GetFirstNotGetPrizeAchieveModelByType(int firstAchieveId)
    {
        Dictionary<int, int[]> records = LoadAchieve();
        // Walks the chain through each model's next id until it reaches 0. For example, with
        // 101→102→103→0 and prizes taken for 101 and 102, it returns 103.
        for (int id = firstAchieveId; id != 0; id = ConfigContext.GetInstance().GetAchieveById(id).getNextId())
        {
            if (Record(records, id, 2)[1] == 0)
            {
                return ConfigContext.GetInstance().GetAchieveById(id);
            }
        }
        return null;
    }

    public bool GetIsHaveNewFinishAchieve()
    {
        return newFinishAchieveList.Count > 0;
    }

    //取出第一个新完成的成就，没有时为 null
    public AchieveModel GetFirstNewFinishAchieve()
    {
        if (newFinishAchieveList.Count == 0)
        {
            return null;
        }
        // The oldest finished achievement comes out first and is removed, so each one is returned
        // once.
        AchieveModel model = newFinishAchieveList[0];
        newFinishAchieveList.RemoveAt(0);
        return model;
    }

    #endregion

    #region 每日任务

    public List<DailyQusetModel> GetDailyQuest3List()
    {
        // Cached after the first read; with no saved key, a fresh set is chosen, saved and
        // returned instead.
        if (dailyQuestList == null)
        {
            if (!PlayerPrefs.HasKey(DailyQuestKey))
            {
                ResetDailyQuest();
                return dailyQuestList;
            }
            dailyQuestList = new List<DailyQusetModel>();
            foreach (KeyValuePair<int, int[]> pair in ReadRecords(PlayerPrefs.GetString(DailyQuestKey)))
            {
                DailyQusetModel model = new DailyQusetModel();
                model.Id = pair.Key;
                // Each entry holds progress, finished and prize taken, in the order
                // SaveDailyQuestToLocalData writes them.
                model.Progress = pair.Value[0];
                model.IsFinish = pair.Value[1];
                model.IsGetPrize = pair.Value[2];
                dailyQuestList.Add(model);
            }
        }
        return dailyQuestList;
    }

    /// <summary>
    /// 新的一天：从配置的任务里随机选 3 个，进度宝箱可以再领
    /// </summary>
    public void ResetDailyQuest()
    {
        List<int> ids = new List<int>();
        // Collects config ids counting up from 1 and stops at the first id with no config, so a
        // gap in the ids ends the list there.
        for (int id = 1; ConfigContext.GetInstance().GetDailyQuestModelById(id) != null; id++)
        {
            ids.Add(id);
        }
        List<DailyQusetModel> list = new List<DailyQusetModel>();
        // Draws without replacement. Each pick is removed and the int Random.Range excludes its
        // upper bound, so up to three distinct ids are chosen; fewer configured quests give that
        // many.
        while (list.Count < DailyQuestCount && ids.Count > 0)
        {
            int index = UnityEngine.Random.Range(0, ids.Count);
            DailyQusetModel model = new DailyQusetModel();
            model.Id = ids[index];
            list.Add(model);
            ids.RemoveAt(index);
        }
        SaveDailyQuestToLocalData(list);
        // The progress-chest flag is cleared so the chest can be claimed again for the new set.
        playerInfo.IsGetDailyQuestPrize = 0;
        SaveSession();
    }

    public void SaveDailyQuestToLocalData(List<DailyQusetModel> list)
    {
        // The given list becomes the shared cache, so DailyQuestController and the screens see the
        // same objects. An id repeated in the list keeps only its last entry in the saved text.
        dailyQuestList = list;
        Dictionary<int, int[]> records = new Dictionary<int, int[]>();
        foreach (DailyQusetModel model in list)
        {
            records[model.Id] = new int[] { model.Progress, model.IsFinish, model.IsGetPrize };
        }
        PlayerPrefs.SetString(DailyQuestKey, WriteRecords(records));
        PlayerPrefs.Save();
    }

    //领取了每日任务的进度宝箱
    public void SaveHaveGetDailyQuestPrize()
    {
        playerInfo.IsGetDailyQuestPrize = 1;
        SaveSession();
    }

    #endregion

    #region 签到

    //把存档的签到状态写到配置表的签到上
    private Dictionary<int, int[]> LoadSignIn()
    {
        Dictionary<int, int[]> records = ReadRecords(playerInfo.SignInString);
        foreach (SignInModel model in ConfigContext.GetInstance().GetAllSignInList())
        {
            // Index 0 is signed and index 1 is may-make-up; for example, "4,0,1" means model 4 is
            // unsigned but can be made up.
            int[] values = Record(records, model.Id, 2);
            model.IsSignIn = values[0];
            model.IsCanBuQian = values[1];
        }
        return records;
    }

    public SignInModel GetSignInModelById(int id)
    {
        LoadSignIn();
        return ConfigContext.GetInstance().GetSignInModelById(id);
    }

    public List<SignInModel> GetAllSignInModelList()
    {
        LoadSignIn();
        return new List<SignInModel>(ConfigContext.GetInstance().GetAllSignInList());
    }

    //补签了这一天
    public void SaveHaveSignIn(int id)
    {
        Dictionary<int, int[]> records = LoadSignIn();
        int[] values = Record(records, id, 2);
        // Signing also clears the make-up flag, so a signed day is no longer offered for make-up.
        values[0] = 1;
        values[1] = 0;
        playerInfo.SignInString = WriteRecords(records);
        SaveSession();
    }

    //今天（循环中的第 day 天）签到了
    public void SaveHaveSignInByDay(int day)
    {
        // The cycle day is turned into a model id through config, then the same path as a make-up
        // signing runs.
        SaveHaveSignIn(ConfigContext.GetInstance().GetSignInModelByDay(day).Id);
    }

    //签到天数加上过去的天数
    public void SaveSignInCount(int days)
    {
        // Adds to the total; for example, 5 saved days plus 2 gives 7.
        playerInfo.SignInDays += days;
        SaveSession();
    }

    //今天是否已签到：1 签了，0 没签
    public void SaveToDayHaveSignIn(int isSignIn)
    {
        playerInfo.IsSignIn = isSignIn;
        SaveSession();
    }

    //新的签到循环：每天都没签、不能补签
    public void ResetSignInData()
    {
        playerInfo.SignInString = string.Empty;
        SaveSession();
    }

    //今天是循环中的第 today 天，之前没签的天可以补签
    public void SaveCanBuQianBeforeToday(int today)
    {
        Dictionary<int, int[]> records = LoadSignIn();
        foreach (SignInModel model in ConfigContext.GetInstance().GetAllSignInList())
        {
            int[] values = Record(records, model.Id, 2);
            // Example: with today 4, days 1 to 3 that are still unsigned become make-up days;
            // signed days and later days stay as they are.
            if (model.Day < today && values[0] == 0)
            {
                values[1] = 1;
            }
        }
        playerInfo.SignInString = WriteRecords(records);
        SaveSession();
    }

    #endregion

    #region 抽奖

    //每日抽奖任务已抽的次数，-1 表示今天已完成
    public int GetLuckDraw_EveryDay_LuckDrawTimes_Reward()
    {
        // LuckDrawString holds one number as text; null or empty reads as 0, and non-numeric text
        // makes int.Parse throw.
        return string.IsNullOrEmpty(playerInfo.LuckDrawString) ? 0 : int.Parse(playerInfo.LuckDrawString);
    }

    public void SaveLuckDraw_EveryDay_LuckDrawTimes_Reward(int times)
    {
        playerInfo.LuckDrawString = times.ToString();
        SaveSession();
    }

    //今天抽奖的次数加一
    public void SaveFinishFirstFreeLuckDrawEveryDay()
    {
        // Counts up by one per call; RestFinishFirstFreeLuckDrawEveryDay sets it back to 0.
        playerInfo.IsFinishFreeLuckDrawEveryDay++;
        SaveSession();
    }

    public void RestFinishFirstFreeLuckDrawEveryDay()
    {
        playerInfo.IsFinishFreeLuckDrawEveryDay = 0;
        SaveSession();
    }

    #endregion

    #region 活动

    public ActivityModel GetActivityModelById(int id)
    {
        ActivityModel model = ConfigContext.GetInstance().GetAllActivityModel().Find(m => m.Id == id);
        // The play count comes from record index 0 and is written onto the shared config model; an
        // activity never played reads 0.
        model.PlayTimes = Record(ReadRecords(playerInfo.ActivityString), id, 1)[0];
        return model;
    }

    //活动又玩了一次
    public void AddActivityPlayTimes(int id)
    {
        Dictionary<int, int[]> records = ReadRecords(playerInfo.ActivityString);
        // Record creates a one-value zero entry first, so the first play stores 1.
        Record(records, id, 1)[0]++;
        playerInfo.ActivityString = WriteRecords(records);
        SaveSession();
    }

    //新的一天活动次数清零
    public void ResetActivityPlayTimes()
    {
        playerInfo.ActivityString = string.Empty;
        SaveSession();
    }

    #endregion

    #region 冒险关卡

    //每次读出新的 Model，之后的保存不会改到已读出的
    public RiskLevelModel GetRiskLevelModelById(int id)
    {
        // The three values are unlock, finish and stars; a level never saved reads all zeros.
        int[] values = Record(ReadRecords(playerInfo.RiskLevelString), id, 3);
        RiskLevelModel model = new RiskLevelModel();
        model.Id = id;
        model.IsUnlock = values[0];
        model.IsFinish = values[1];
        model.StarCount = values[2];
        return model;
    }

    //true 保存为已解锁，false 保存为已完成
    public void SaveRiskLevelIsUnlockOrIsFinishById(int id, bool isUnlock)
    {
        Dictionary<int, int[]> records = ReadRecords(playerInfo.RiskLevelString);
        // Only one flag changes per call; for example, isUnlock false on "5,1,0,2" gives
        // "5,1,1,2".
        Record(records, id, 3)[isUnlock ? 0 : 1] = 1;
        playerInfo.RiskLevelString = WriteRecords(records);
        SaveSession();
    }

    #endregion

    #region 引导和首次标记

    public void SaveFinishGuide()
    {
        playerInfo.IsFinishGuide = 1;
        SaveSession();
    }

    /// <summary>
    /// Each guide setter writes 1 and saves at once; MainMenuGuide reads the start-game, activity
    /// and lucky-draw flags to pick its prompt.
    /// </summary>
    public void SaveFinishStartGameGuide()
    {
        playerInfo.IsFinishStartGameGuide = 1;
        SaveSession();
    }

    public void SaveFinishLuckDrawGuide()
    {
        playerInfo.IsFinishLuckDrawGuide = 1;
        SaveSession();
    }

    public void SaveFinishActivityGuide()
    {
        playerInfo.IsFinishActivityGuide = 1;
        SaveSession();
    }

    public void SaveFinishNonCompulsoryUpgradeGuide()
    {
        playerInfo.IsFinishNonCompulsoryUpgradeGuide = 1;
        SaveSession();
    }

    public void SaveFinishNonComuplsoryLuckDraw()
    {
        playerInfo.IsFinishNonComuplsoryLuckDraw = 1;
        SaveSession();
    }

    //第一局的引导地块已经出过
    public void SaveFirstPlayGame()
    {
        // These three first-time flags are cleared to 0 when done, whereas IsFirstPlayNewVersion
        // below is set to 1.
        playerInfo.IsFirstPlayGame = 0;
        SaveSession();
    }

    //第一次登录（同步服务器存档）已完成
    public void SaveFirstGameFinish()
    {
        playerInfo.IsFirstGame = 0;
        SaveSession();
    }

    //第一次启动送的星星已发
    public void SaveFirstInitGameFinish()
    {
        playerInfo.IsFirstInitGame = 0;
        SaveSession();
    }

    //新版本第一次启动的处理已做
    public void SaveFinishFirstPlayNewVersion()
    {
        playerInfo.IsFirstPlayNewVersion = 1;
        SaveSession();
    }

    /// <summary>
    /// The caller supplies the value, so the same method both sets and clears the daily flag.
    /// </summary>
    public void SaveIsFirstPlayWuJinModelEveryday(int value)
    {
        playerInfo.IsFirstPlayWuJinModelEveryday = value;
        SaveSession();
    }

    public void SaveIsFirstPlayBossLevelEveryday(int value)
    {
        playerInfo.IsFirstPlayBossLevelEveryday = value;
        SaveSession();
    }

    public void SaveIsNewPlayerFirstPlayWuJinModel()
    {
        playerInfo.IsNewPlayerFirstPlayWuJinModel = 1;
        SaveSession();
    }

    //每天的免费复活
    public void SaveFreeReliveInfo(int value)
    {
        playerInfo.IsFirstRelive = value;
        SaveSession();
    }

    #endregion

    #region 局数和日期

    //今天玩的无尽模式局数加一
    public void AddTodayPlayGameTimes()
    {
        // Counts up one per call; RestTodayPlayGameTimes zeroes it.
        playerInfo.TodayPlayGameTimes++;
        SaveSession();
    }

    public void RestTodayPlayGameTimes()
    {
        playerInfo.TodayPlayGameTimes = 0;
        SaveSession();
    }

    //记下今天的日期（"yyyy/M/d"）
    public void SaveDateInfo(string date)
    {
        playerInfo.OldDateStr = date;
        SaveSession();
    }

    #endregion

    #endregion

    #region 红包图鉴、宝箱、邀请函（集字）、成语活动、SDK后台参数/公告/礼包、前五段地图、无尽模式连续奖励

    // PlayerInfo 里没有这些字段，单独存 PlayerPrefs，随 SaveSession 一起写盘
    private const string CollectionKey = "CollectionString";     // "id,isFinish,isGetPrize,isStarted,progress;..."
    private const string GreetingKey = "GreetingString";         // "id,type,isGetThis;..."
    private const string FirstFiveKey = "FirstFive";             // 还没出现过的前五段地图记录，如 "12345"
    private const string ScoreRewardKey = "Endless_Continuous_FewTimes_Score_Reward";
    private const string CollectSunRewardKey = "Endless_Continuous_FewTimes_CollectSun_Reward";
    private const string CustomFinishKey = "isFinished";          // 写在 customParameters 每一项里：0 未完成 1 可领取 -1 已领取

    private List<CollectionModel> collectionList;
    private List<GreetingValueModel> greetingList;
    private List<CustomModel> customList = new List<CustomModel>();
    private List<NoticeModel> noticeList = new List<NoticeModel>();
    private List<SDKActivityModel> sdkActivityList = new List<SDKActivityModel>();
    /// <summary>
    /// -1 means not counted yet; the first read of TipRedBagTimes counts it from the list.
    /// </summary>
    private int tipRedBagTimes = -1;
    private int redBagCount;     // 本局收集的红包
    private int goldBoxCount;    // 本局收集、还没打开的宝箱

    public int ImprovePossibilityOfGoldbox;
    public int ImprovePossibilityOfWords;

    // 成语活动：本局还没吃到的字，按顺序出现的字，出字计数
    public List<int> ChengYuValueList;
    public List<GreetingValueModel> GreetingValueModelForActivity;
    public int ChengYuOrder;
    public int ChengYuItemOrder;

    public bool IsHaveNotice;
    public bool IsHaveSDKActivity;
    public int SDKID;

    #region 红包图鉴
    public List<CollectionModel> GetCollectionList()
    {
        if (collectionList == null)
        {
            collectionList = new List<CollectionModel>();
            // Ids are counted up from 1 until config has none. Each model gets its total from
            // config and starts with zeroed state.
            for (int id = 1; ConfigContext.GetInstance().GetCollectionModelById(id) != null; id++)
            {
                CollectionModel model = new CollectionModel();
                model.Id = id;
                model.setTotal(ConfigContext.GetInstance().GetCollectionModelById(id).getTotal());
                collectionList.Add(model);
            }
            // Saved state is laid over the fresh list by id, so collections added to config later
            // start empty.
            foreach (KeyValuePair<int, int[]> r in ReadRecords(PlayerPrefs.GetString(CollectionKey)))
            {
                CollectionModel model = collectionList.Find(m => m.Id == r.Key);
                model.IsFinish = r.Value[0];
                model.IsGetPrize = r.Value[1];
                model.IsStarted = r.Value[2];
                model.Progress = r.Value[3];
            }
        }
        return collectionList;
    }

    public CollectionModel GetCollectionModelById(int id)
    {
        return GetCollectionList().Find(m => m.Id == id);
    }

    public CollectionModel GetFirstNotFinishCollectionModel()
    {
        return GetCollectionList().Find(m => m.IsFinish == 0);
    }

    /// <summary>
    /// 吃到红包：本局红包数、累计红包数（红包排行）和当前图鉴进度都加 count，进度满了图鉴完成、红点 +1
    /// </summary>
    public void SaveCollectionProgress(int count)
    {
        // The run and lifetime counts grow even when every collection is already finished; in that
        // case no progress is stored.
        redBagCount += count;
        playerInfo.CollectionCount += count;
        CollectionModel model = GetFirstNotFinishCollectionModel();
        if (model != null)
        {
            model.IsStarted = 1;
            model.Progress += count;
            // Only the first unfinished collection advances, and any amount past its total is
            // dropped rather than carried over. For example, progress 8 of 10 plus 5 stores 10,
            // marks it finished and adds one to the red dot.
            if (model.Progress >= model.getTotal())
            {
                model.Progress = model.getTotal();
                model.IsFinish = 1;
                TipRedBagTimes++;
            }
        }
        // SaveCollection writes the collection key and then calls SaveSession, which also stores
        // the CollectionCount change and flushes both.
        SaveCollection();
    }

    public void SaveCollectionIsGetPrize(int id)
    {
        GetCollectionModelById(id).IsGetPrize = 1;
        SaveCollection();
    }

    private void SaveCollection()
    {
        Dictionary<int, int[]> records = new Dictionary<int, int[]>();
        foreach (CollectionModel m in GetCollectionList())
        {
            // Every cached model is written, so the saved text mirrors the whole list.
            records[m.Id] = new int[] { m.IsFinish, m.IsGetPrize, m.IsStarted, m.Progress };
        }
        PlayerPrefs.SetString(CollectionKey, WriteRecords(records));
        SaveSession();
    }

    /// <summary>
    /// 红点：已完成还没领奖的图鉴个数
    /// </summary>
    public int TipRedBagTimes
    {
        get
        {
            if (tipRedBagTimes < 0)
            {
                // Counted from the list only while the field is negative. After that it changes
                // only through direct sets such as the increment in SaveCollectionProgress and is
                // not recounted.
                tipRedBagTimes = GetCollectionList().FindAll(m => m.IsFinish == 1 && m.IsGetPrize == 0).Count;
            }
            return tipRedBagTimes;
        }
        set { tipRedBagTimes = value; }
    }

    public int GetRedBagCount()
    {
        return redBagCount;
    }
    #endregion

    #region 宝箱
    public int GetGoldBoxCount()
    {
        return goldBoxCount;
    }

    //吃到 +1，打开 -1
    public void SetGoldBoxCount(int count)
    {
        goldBoxCount += count;
    }
    #endregion

    #region 邀请函
    public List<GreetingValueModel> GetGreetingValueList()
    {
        if (greetingList == null)
        {
            Dictionary<int, int[]> records = ReadRecords(PlayerPrefs.GetString(GreetingKey));
            // SaveGreeting stores each letter's type at value 0, and the first saved record's type
            // picks which set to rebuild; with no records, the set starts at type 1.
            greetingList = NewGreetingList(records.Count == 0 ? 1 : records.Values.First()[0]);
            foreach (KeyValuePair<int, int[]> r in records)
            {
                // greetingList is already assigned, so this lookup reads the new list instead of
                // loading again; value 1 is the collected flag.
                GetGreetingModelById(r.Key).IsGetThis = r.Value[1];
            }
        }
        return greetingList;
    }

    //该类型配置的字，全部未收集
    private List<GreetingValueModel> NewGreetingList(int type)
    {
        List<GreetingValueModel> list = new List<GreetingValueModel>();
        // Fresh copies of id, type and text, so collected state is kept apart from the config
        // models.
        foreach (GreetingValueModel config in ConfigContext.GetInstance().GetGreetingTypeModelByType(type).getGreetingValueModelList())
        {
            GreetingValueModel model = new GreetingValueModel();
            model.Id = config.Id;
            model.Type = config.Type;
            model.GreetingValue = config.GreetingValue;
            list.Add(model);
        }
        return list;
    }

    public GreetingValueModel GetGreetingModelById(int id)
    {
        return GetGreetingValueList().Find(m => m.Id == id);
    }

    public GreetingValueModel GetFirstNotGetGreetingModel()
    {
        return GetGreetingValueList().Find(m => m.IsGetThis == 0);
    }

    public int GetGreetingValueTotalCount()
    {
        return GetGreetingValueList().Count;
    }

    public int GetHaveFinishGreetingCount()
    {
        return GetGreetingValueList().FindAll(m => m.IsGetThis == 1).Count;
    }

    public int GetGreetingValueType()
    {
        // The current set's type is read from its first letter, so the list must not be empty.
        return GetGreetingValueList()[0].Type;
    }

    public bool IsFinishGreetingCollection()
    {
        // True once every letter of the current set is collected; an empty set also counts as
        // done.
        return GetHaveFinishGreetingCount() == GetGreetingValueTotalCount();
    }

    /// <summary>
    /// 吃到字：平时 id 是邀请函的字 id；成语活动里是字的值，从本局未吃到的成语里去掉
    /// </summary>
    public void SaveGreetingIsGet(int id)
    {
        if (NowActivityId != 0)
        {
            // List.Remove takes out only the first equal value and does nothing when the value is
            // absent. Nothing is saved in this branch.
            ChengYuValueList.Remove(id);
            return;
        }
        GetGreetingModelById(id).IsGetThis = 1;
        SaveGreeting();
    }

    public void SaveHaveGetGreetingPrize()
    {
        playerInfo.IsGetGreetingPrize = 1;
        SaveSession();
    }

    /// <summary>
    /// 领奖后换下一种邀请函（1→2→3→1），重新收集，新的一套集齐了可以再领
    /// </summary>
    public void ResetGreetingData()
    {
        // Example: with types 1 to 3 configured, type 3 moves to 4, which has no config, so it
        // wraps back to 1.
        int type = GetGreetingValueType() + 1;
        if (ConfigContext.GetInstance().GetGreetingTypeModelByType(type) == null)
        {
            type = 1;
        }
        greetingList = NewGreetingList(type);
        // The prize flag is cleared so the new set can be claimed once it is collected.
        playerInfo.IsGetGreetingPrize = 0;
        SaveGreeting();
    }

    private void SaveGreeting()
    {
        Dictionary<int, int[]> records = new Dictionary<int, int[]>();
        foreach (GreetingValueModel m in GetGreetingValueList())
        {
            // Each letter stores its type and collected flag; this is how GetGreetingValueList
            // recovers the type later.
            records[m.Id] = new int[] { m.Type, m.IsGetThis };
        }
        PlayerPrefs.SetString(GreetingKey, WriteRecords(records));
        SaveSession();
    }

    /// <summary>
    /// 成语活动开局：本局要吃的字是配置里随机一种邀请函的字，每第 7 个字按它们的顺序出现
    /// </summary>
    public void ResetChengYuData()
    {
        int typeCount = 0;
        // Counts the configured types by probing from 1 up to the first missing one.
        while (ConfigContext.GetInstance().GetGreetingTypeModelByType(typeCount + 1) != null)
        {
            typeCount++;
        }
        // The int Random.Range excludes its upper bound, so this picks 1 to typeCount; 3 types
        // give 1, 2 or 3.
        GreetingValueModelForActivity = NewGreetingList(UnityEngine.Random.Range(1, typeCount + 1));
        // The remaining list holds letter values, the same kind of value SaveGreetingIsGet removes
        // during an activity run.
        ChengYuValueList = GreetingValueModelForActivity.ConvertAll(m => m.GreetingValue);
        ChengYuOrder = 0;
        ChengYuItemOrder = 0;
    }

    //成语活动：本局的字都吃到了
    public bool GetChengYuCollectionStatue()
    {
        return ChengYuValueList.Count == 0;
    }
    #endregion

    #region SDK后台参数
    /// <summary>
    /// 存储 SDK服务端获取到的custom的JSON 字符串（新的一批参数，完成状态从头开始）
    /// </summary>
    public void SaveCustomParameters(string json)
    {
        // Replacing the JSON drops every earlier isFinished mark, since those marks live inside
        // this text.
        playerInfo.CustomParameters = json;
        SaveSession();
    }

    public string GetSessionCustomParameters()
    {
        return playerInfo.CustomParameters;
    }

    public void SetCustomList(List<CustomModel> list)
    {
        customList = list;
    }

    public List<CustomModel> GetCustomList()
    {
        return customList;
    }

    public CustomModel GetCustomById(int id)
    {
        return customList.Find(m => m.getId() == id);
    }

    //0 未完成，1 已完成可领取，-1 已领取
    public int GetCustomDataIsFinished(int customId)
    {
        // The stored JSON is parsed on every call. Text that is not a list, a missing id or a
        // missing isFinished entry all read as 0.
        Dictionary<string, object> item = GetCustomItem(Json.Deserialize(playerInfo.CustomParameters) as List<object>, customId);
        return item != null && item.ContainsKey(CustomFinishKey) ? Convert.ToInt32(item[CustomFinishKey]) : 0;
    }

    public int GetCustomDataIsFinished(CustomModel model)
    {
        return GetCustomDataIsFinished(model.getId());
    }

    //客户端存储的参数是否都已经领取完
    public bool GetCustomDataIsFinished(List<CustomModel> list)
    {
        // An empty list gives true, as TrueForAll does when there are no elements.
        return list.TrueForAll(m => GetCustomDataIsFinished(m) == -1);
    }

    public void saveCustomData_Finished(int customId)
    {
        SaveCustomData(customId, 1);
    }

    public void saveCustomData_Finished(CustomModel model)
    {
        SaveCustomData(model.getId(), 1);
    }

    //可多次领取的奖励领完后回到未完成
    public void saveCustomData_Default(CustomModel model)
    {
        SaveCustomData(model.getId(), 0);
    }

    //只能领一次的奖励领完后记为已领取
    public void saveCustomData_IsManyTimes(CustomModel model)
    {
        SaveCustomData(model.getId(), -1);
    }

    private void SaveCustomData(int customId, int state)
    {
        // Parses the text, edits the matching item in place and reserializes the whole array. An
        // id not present leaves the text unchanged and skips the save.
        List<object> items = Json.Deserialize(playerInfo.CustomParameters) as List<object>;
        Dictionary<string, object> item = GetCustomItem(items, customId);
        if (item != null)
        {
            item[CustomFinishKey] = state;
            playerInfo.CustomParameters = Json.Serialize(items);
            SaveSession();
        }
    }

    private Dictionary<string, object> GetCustomItem(List<object> items, int customId)
    {
        if (items != null)
        {
            foreach (object o in items)
            {
                Dictionary<string, object> item = o as Dictionary<string, object>;
                // Only dictionaries with an id key are checked, and Convert.ToInt32 compares
                // whatever numeric type the parser produced.
                if (item != null && item.ContainsKey("id") && Convert.ToInt32(item["id"]) == customId)
                {
                    return item;
                }
            }
        }
        return null;
    }
    #endregion

    #region 公告、SDK礼包
    public void SetNoticeList(List<NoticeModel> list)
    {
        // Keeps the caller's list itself; the session makes no copy.
        noticeList = list;
    }

    public List<NoticeModel> GetAllNoticeList()
    {
        return noticeList;
    }

    public void SetSDKActivityList(List<SDKActivityModel> list)
    {
        sdkActivityList = list;
    }

    public List<SDKActivityModel> GetAllSDKActivityList()
    {
        return sdkActivityList;
    }

    public SDKActivityModel GetFirstSDKActivityModelByType(int type)
    {
        // Returns the first entry of that type, or null when there is none.
        return sdkActivityList.Find(m => m.getActive_Type() == type);
    }

    //礼包领取完成后删除
    public void DeleteSDKActivityModelById(int id)
    {
        // Removes every entry with that id, not just the first.
        sdkActivityList.RemoveAll(m => m.getActive_Id() == id);
    }
    #endregion

    #region 前五段地图
    /// <summary>
    /// 每天重置为 1-5 五种前五段地图，用过的去掉，每种每天只出现一次
    /// </summary>
    public List<char> GetFirstFive()
    {
        // Each character is one segment, and the default is "12345" when the key is unset. For
        // example, a saved "135" gives ['1','3','5'].
        return new List<char>(PlayerPrefs.GetString(FirstFiveKey, "12345"));
    }

    public void SaveFirstFive(List<char> firstFive)
    {
        // The characters are joined back with no separator; SaveSession's PlayerPrefs.Save flushes
        // this key to disk as well.
        PlayerPrefs.SetString(FirstFiveKey, new string(firstFive.ToArray()));
        SaveSession();
    }

    public void ResetFirstFive()
    {
        PlayerPrefs.SetString(FirstFiveKey, "12345");
        SaveSession();
    }
    #endregion

    #region 无尽模式连续奖励
    //连续几局分数达标的局数
    public int GetEndless_Continuous_FewTimes_Score_Reward()
    {
        // Reads 0 when the key was never saved.
        return PlayerPrefs.GetInt(ScoreRewardKey, 0);
    }

    public void SaveEndless_Continuous_FewTimes_Score_Reward(int times)
    {
        // The given value replaces the old one, so the caller decides whether the streak grows or
        // resets.
        PlayerPrefs.SetInt(ScoreRewardKey, times);
        SaveSession();
    }

    //连续几局红包达标的局数
    public int GetEndless_Continuous_FewTimes_CollectSun_Reward()
    {
        return PlayerPrefs.GetInt(CollectSunRewardKey, 0);
    }

    public void SaveEndless_Continuous_FewTimes_CollectSun_Reward(int times)
    {
        PlayerPrefs.SetInt(CollectSunRewardKey, times);
        SaveSession();
    }
    #endregion

    #endregion
}
