/*
 * Reads the XML config tables under Config once, on the first GetInstance call, turns each row
 * into a model object and keeps it in a dictionary, a list or both for later lookups. The
 * constructor runs three loaders in a fixed order (run, menu, text). Each loader pulls rows
 * through LoadTable, which returns attribute values in the order requested, so v[i] matches the
 * i-th attribute name. A few tables resolve ids against tables loaded before them, so the order
 * inside a loader matters. Getters do dictionary lookups, list scans, threshold searches over
 * count-sorted tables, or uniform random picks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Assets.Scripts.Model;

/// <summary>
/// 游戏配置：Resources/Config 下的 XML 表，第一次取实例时全部读入，只读
/// </summary>
public class ConfigContext
{
    /// <summary>
    /// Set on the first GetInstance call and never cleared, so every caller shares the same loaded
    /// tables.
    /// </summary>
    private static ConfigContext instance = null;

    /// <summary>
    /// If the constructor throws (bad number, duplicate id, missing reference), instance stays
    /// null, so the next call starts the whole load again from the first table.
    /// </summary>
    public static ConfigContext GetInstance()
    {
        if (instance == null)
        {
            instance = new ConfigContext();
        }
        return instance;
    }

    /// <summary>
    /// Each loader fills only its own region's fields, but inside a loader later tables look up
    /// rows from earlier ones; any parse or lookup failure aborts construction.
    /// </summary>
    private ConfigContext()
    {
        LoadRunTables();
        LoadMenuTables();
        LoadTextTables();
    }

    /// <summary>
    /// 读一张表：Config/name.xml 里每个 tag 节点一行，按 attributes 的顺序取属性值
    /// </summary>
    private static List<string[]> LoadTable(string name, string tag, params string[] attributes)
    {
        // The foreach below casts each element of this ArrayList back to string[], so an element
        // of any other type throws InvalidCastException.
        ArrayList valueList = new ArrayList();
        LoadXMLUtl.LoadAndToXml("Config/" + name, tag, attributes, ref valueList);
        // Copied into a typed list so callers can index v[i] directly, where i is the attribute's
        // position in the attributes argument; with attributes id, name, v[1] is the name.
        List<string[]> rows = new List<string[]>();
        foreach (string[] values in valueList)
        {
            rows.Add(values);
        }
        return rows;
    }

    #region 跑酷用的表：地图块、物品、技能、特效、音频、冒险关卡

    /// <summary>
    /// Tiles are kept twice: the dictionary for id lookups, the list for scans by difficulty in
    /// file order.
    /// </summary>
    private Dictionary<int, TileModel> tileDic = new Dictionary<int, TileModel>();
    private List<TileModel> tileList = new List<TileModel>();
    /// <summary>
    /// Tile items are kept twice as well; tileItemList is what the mark filters scan.
    /// </summary>
    private Dictionary<int, TileItemModel> tileItemDic = new Dictionary<int, TileItemModel>();
    private List<TileItemModel> tileItemList = new List<TileItemModel>();
    private List<TileSpeedModel> tileSpeedList = new List<TileSpeedModel>();
    private List<TileIndexModel> tileIndexList = new List<TileIndexModel>();
    /// <summary>
    /// Kept in file order; GetActivityTileSortByTilesCount needs the rows ascending by tilesCount.
    /// </summary>
    private List<TileSortModel> activityTileSortList = new List<TileSortModel>();
    private Dictionary<int, TileAndItemModel> tileAndItemDic = new Dictionary<int, TileAndItemModel>();
    private List<ObstructsIndexModel> obstructsIndexList = new List<ObstructsIndexModel>();
    /// <summary>
    /// Same row shape as tileAndItemDic but filled from a separate table, so ids in the two tables
    /// can overlap without clashing.
    /// </summary>
    private Dictionary<int, TileAndItemModel> riskLevelTileAndItemDic = new Dictionary<int, TileAndItemModel>();
    private List<TransfromItemModel> transfromItemList = new List<TransfromItemModel>();
    private List<ForkRoadModel> forkRoadList = new List<ForkRoadModel>();
    private Dictionary<int, DiffcultModel> diffcultDic = new Dictionary<int, DiffcultModel>();
    private Dictionary<int, GameRuleModel> gameRuleDic = new Dictionary<int, GameRuleModel>();
    private Dictionary<int, BossModel> bossDic = new Dictionary<int, BossModel>();
    private Dictionary<int, EffectModel> effectDic = new Dictionary<int, EffectModel>();
    private List<EffectModel> effectList = new List<EffectModel>();
    private Dictionary<int, AudioModel> audioDic = new Dictionary<int, AudioModel>();
    private List<AudioModel> audioList = new List<AudioModel>();
    private Dictionary<int, TiaoZiModel> tiaoZiDic = new Dictionary<int, TiaoZiModel>();
    private Dictionary<int, ItemModel> itemDic = new Dictionary<int, ItemModel>();
    private List<ItemModel> itemList = new List<ItemModel>();
    private Dictionary<int, SkillModel> skillDic = new Dictionary<int, SkillModel>();
    /// <summary>
    /// Keyed by lv, not by the id column; two rows with the same lv make Add throw.
    /// </summary>
    private Dictionary<int, SkillRateModel> skillRateDic = new Dictionary<int, SkillRateModel>();
    private Dictionary<int, RiskLevelModel> riskLevelDic = new Dictionary<int, RiskLevelModel>();
    private List<RiskLevelModel> riskLevelList = new List<RiskLevelModel>();

    private void LoadRunTables()
    {
        // Each row needs all eight attributes in valid form: int.Parse throws FormatException on a
        // non-number, Enum.Parse throws on a name that is not in TileTypeEnum, and a repeated id
        // makes Add throw ArgumentException.
        foreach (string[] v in LoadTable("Tile_Config", "tile", "id", "name", "difficult", "assetPath", "sceneId", "distance", "tileType", "type"))
        {
            TileModel m = new TileModel();
            m.setId(int.Parse(v[0]));
            m.setName(v[1]);
            m.setDifficult(int.Parse(v[2]));
            m.setAssetPath(v[3]);
            m.setSceneId(int.Parse(v[4]));
            m.setDistance(int.Parse(v[5]));
            m.setTileType(int.Parse(v[6]));
            m.setType((TileTypeEnum)Enum.Parse(typeof(TileTypeEnum), v[7]));
            tileDic.Add(m.getId(), m);
            tileList.Add(m);
        }
        // mark=1 的是翅膀技能在空中摆的物品
        foreach (string[] v in LoadTable("TileItem_Config", "tileItem", "id", "tileType", "diffcult", "items", "mark"))
        {
            // The mark column decides which getter sees the row: GetTileItemByDifficult takes only
            // mark 0, GetWingItemList only mark 1.
            TileItemModel m = new TileItemModel();
            m.setId(int.Parse(v[0]));
            m.setTileType(int.Parse(v[1]));
            m.setDiffcult(int.Parse(v[2]));
            m.setItems(v[3]);
            m.setMark(int.Parse(v[4]));
            tileItemDic.Add(m.getId(), m);
            tileItemList.Add(m);
        }
        // 按 tilesCount 从小到大排列，一行管到下一行的 tilesCount 之前
        foreach (string[] v in LoadTable("TileSpeed_Config", "tileSpeed", "id", "tilesCount", "heroSpeed", "diffcult", "bossId", "rate", "changeSceneRate"))
        {
            // No dictionary for these rows; the list keeps file order for the threshold search in
            // GetTileSpeedByTilesCount.
            TileSpeedModel m = new TileSpeedModel();
            m.setId(int.Parse(v[0]));
            m.setTilesCount(int.Parse(v[1]));
            m.setHeroSpeed(float.Parse(v[2]));
            m.setDiffcult(int.Parse(v[3]));
            m.setBossId(int.Parse(v[4]));
            // The rate column goes in through setRateId.
            m.setRateId(int.Parse(v[5]));
            m.setChangeSceneRate(int.Parse(v[6]));
            tileSpeedList.Add(m);
        }
        // Pairs a tile type with candidate tile ids; GetRandomTileIdInTileIndexByTileType draws
        // one of them.
        foreach (string[] v in LoadTable("TileIndex_Config", "tileIndex", "id", "tileId", "tileType"))
        {
            TileIndexModel m = new TileIndexModel();
            m.setId(int.Parse(v[0]));
            m.setTileId(int.Parse(v[1]));
            m.setTileType(int.Parse(v[2]));
            tileIndexList.Add(m);
        }
        // tileSortType must name a TileSortTypeEnum member; tiles, bossWar and tileItemId stay as
        // raw strings.
        foreach (string[] v in LoadTable("ActivityTileSort_Config", "tileSort", "id", "tilesCount", "tiles", "bossWar", "tileItemId", "diffcult", "heroSpeed", "tileSortType"))
        {
            TileSortModel m = new TileSortModel();
            m.setId(int.Parse(v[0]));
            m.setTilesCount(int.Parse(v[1]));
            m.setTiles(v[2]);
            m.setBossWarInfo(v[3]);
            m.setTileItemId(v[4]);
            m.setDiffcult(int.Parse(v[5]));
            m.setHeroSpeed(float.Parse(v[6]));
            m.setTileSortType((TileSortTypeEnum)Enum.Parse(typeof(TileSortTypeEnum), v[7]));
            activityTileSortList.Add(m);
        }
        // Both tables share one schema, so a single loader fills each one into its own dictionary.
        LoadTileAndItem("TileAndItem_Config", tileAndItemDic);
        LoadTileAndItem("RiskLevelTileAndItem_Config", riskLevelTileAndItemDic);
        // tile_type：1 新手段（前 easyTileCount 块）的开头，2 普通段的开头
        foreach (string[] v in LoadTable("ObstructsIndex_Config", "obstructsIndex", "tile_type", "tileAndItemId", "sceneId"))
        {
            // The first attribute read is tile_type, not an id, and it is stored through setId;
            // the random getters further down filter on getId() == 1 or 2 for that reason.
            ObstructsIndexModel m = new ObstructsIndexModel();
            m.setId(int.Parse(v[0]));
            m.setTileAndItemId(int.Parse(v[1]));
            m.setSceneId(int.Parse(v[2]));
            obstructsIndexList.Add(m);
        }
        // isFirst：1 换场景第一块，0 中间的块，2 最后的桥
        foreach (string[] v in LoadTable("TransfromItem_Config", "transfromItem", "id", "isFirst", "items"))
        {
            TransfromItemModel m = new TransfromItemModel();
            m.setId(int.Parse(v[0]));
            m.setIsFirst(int.Parse(v[1]));
            m.setItemTypeList(v[2]);
            transfromItemList.Add(m);
        }
        foreach (string[] v in LoadTable("ForkRoad_Config", "forkRoad", "id", "left", "middle", "right"))
        {
            // Each lane value must be a ForkRoadType member name (or its number), otherwise
            // Enum.Parse throws.
            ForkRoadModel m = new ForkRoadModel();
            m.setId(int.Parse(v[0]));
            m.setLeftRoadtype((ForkRoadType)Enum.Parse(typeof(ForkRoadType), v[1]));
            m.setMiddleRoadtype((ForkRoadType)Enum.Parse(typeof(ForkRoadType), v[2]));
            m.setRightRoadtype((ForkRoadType)Enum.Parse(typeof(ForkRoadType), v[3]));
            forkRoadList.Add(m);
        }
        foreach (string[] v in LoadTable("Diffcult_Config", "diffcult", "id", "name", "tilesCount", "items"))
        {
            // Must load before GameRule_Config, whose rows point into diffcultDic.
            DiffcultModel m = new DiffcultModel();
            m.setId(int.Parse(v[0]));
            m.setName(v[1]);
            m.setTilesCount(int.Parse(v[2]));
            m.setItems(v[3]);
            diffcultDic.Add(m.getId(), m);
        }
        foreach (string[] v in LoadTable("GameRule_Config", "gameRule", "id", "name", "diffcults"))
        {
            GameRuleModel m = new GameRuleModel();
            m.setId(int.Parse(v[0]));
            m.setName(v[1]);
            // The diffcults cell is a comma list of difficulty ids resolved right here, so "1,3"
            // gives the models for ids 1 and 3 in that order; an unknown id throws
            // KeyNotFoundException and an empty cell throws FormatException.
            m.setDiffcultList(Array.ConvertAll(v[2].Split(','), s => diffcultDic[int.Parse(s)]));
            gameRuleDic.Add(m.getId(), m);
        }
        foreach (string[] v in LoadTable("Boss_Config", "boss", "id", "bossId", "name"))
        {
            BossModel m = new BossModel();
            m.setId(int.Parse(v[0]));
            m.setBossId(int.Parse(v[1]));
            m.setName(v[2]);
            bossDic.Add(m.getId(), m);
        }
        foreach (string[] v in LoadTable("Effect_Config", "effect", "id", "name", "assetPath", "lifeTime"))
        {
            EffectModel m = new EffectModel();
            m.setId(int.Parse(v[0]));
            m.setName(v[1]);
            m.setAssetPath(v[2]);
            m.setLifeTime(float.Parse(v[3]));
            effectDic.Add(m.getId(), m);
            effectList.Add(m);
        }
        foreach (string[] v in LoadTable("Audio_Config", "audio", "id", "name", "asset"))
        {
            // Audio and TiaoZi models are filled through property initializers instead of setters;
            // their ids still become the dictionary keys.
            AudioModel m = new AudioModel { Id = int.Parse(v[0]), Name = v[1], Asset = v[2] };
            audioDic.Add(m.Id, m);
            audioList.Add(m);
        }
        foreach (string[] v in LoadTable("TiaoZi_Config", "tiaoZi", "id", "title", "num"))
        {
            TiaoZiModel m = new TiaoZiModel { Id = int.Parse(v[0]), Title = v[1], Num = int.Parse(v[2]) };
            tiaoZiDic.Add(m.Id, m);
        }
        // itemType 是地图摆放用的物品类别，等于这一类第一个物品的 id
        foreach (string[] v in LoadTable("Item_Config", "item", "id", "name", "type", "itemType", "assetPath", "icon", "passType", "skillId", "skillParameter1", "audioId", "desc"))
        {
            // id is assigned to a field directly and SkillId through a property; passType must
            // name an ObstructPassType member.
            ItemModel m = new ItemModel();
            m.id = int.Parse(v[0]);
            m.setName(v[1]);
            m.setType((ItemTypeEnum)Enum.Parse(typeof(ItemTypeEnum), v[2]));
            m.setItemType(int.Parse(v[3]));
            m.setAssetPath(v[4]);
            m.setIcon(v[5]);
            m.setPassType((ObstructPassType)Enum.Parse(typeof(ObstructPassType), v[6]));
            m.SkillId = int.Parse(v[7]);
            m.setSkillParameter1(int.Parse(v[8]));
            m.setAudioId(int.Parse(v[9]));
            m.setItemUseDesc(v[10]);
            // Item ids must be unique; itemDic serves GetItemById and GetItemListByDiffcultId, and
            // itemList serves the random pick by itemType.
            itemDic.Add(m.id, m);
            itemList.Add(m);
        }
        // Eleven attributes; cd and leftTime parse as float, while effect, audio and parameter
        // stay as raw strings.
        foreach (string[] v in LoadTable("Skill_Config", "skill", "id", "name", "showName", "icon", "skillType", "cd", "leftTime", "effect", "audio", "parameter", "bossId"))
        {
            SkillModel m = new SkillModel();
            m.setId(int.Parse(v[0]));
            m.setName(v[1]);
            m.setShowName(v[2]);
            m.setIcon(v[3]);
            m.setSkillType((SkillTypeEnum)Enum.Parse(typeof(SkillTypeEnum), v[4]));
            m.setCd(float.Parse(v[5]));
            m.setLeftTime(float.Parse(v[6]));
            m.setEffect(v[7]);
            m.setAudio(v[8]);
            m.setParameter(v[9]);
            m.setBossId(int.Parse(v[10]));
            skillDic.Add(m.getId(), m);
        }
        foreach (string[] v in LoadTable("SkillRate_Config", "skillRate", "id", "lv", "rate"))
        {
            SkillRateModel m = new SkillRateModel();
            m.setId(int.Parse(v[0]));
            m.setLv(int.Parse(v[1]));
            m.setRate(float.Parse(v[2]));
            skillRateDic.Add(m.getLv(), m);
        }
        // Fourteen attributes, v[0] to v[13]; beginStr, endStr and prize are kept as raw strings.
        foreach (string[] v in LoadTable("RiskLevel_Config", "riskLevel", "id", "nextId", "riskLevelType", "name", "star_One", "star_Two", "star_Three",
            "startTileCount", "endTileCount", "tileAndItemId", "bossId", "beginStr", "endStr", "prize"))
        {
            RiskLevelModel m = new RiskLevelModel();
            m.Id = int.Parse(v[0]);
            m.setNextId(int.Parse(v[1]));
            m.setRiskLevelType(int.Parse(v[2]));
            m.setRiskLevelName(v[3]);
            m.setStar_One(int.Parse(v[4]));
            m.setStar_Two(int.Parse(v[5]));
            m.setStar_Three(int.Parse(v[6]));
            m.setStartTileCount(int.Parse(v[7]));
            m.setEndTileCount(int.Parse(v[8]));
            m.setTileAndItemId(int.Parse(v[9]));
            m.setBossId(int.Parse(v[10]));
            m.setBeginStr(v[11]);
            m.setEndStr(v[12]);
            m.setPrize(v[13]);
            riskLevelDic.Add(m.Id, m);
            riskLevelList.Add(m);
        }
    }

    /// <summary>
    /// Shared by the two TileAndItem tables; the target dictionary is passed in so each table keeps
    /// its own id space, and a duplicate id within one table throws.
    /// </summary>
    private static void LoadTileAndItem(string name, Dictionary<int, TileAndItemModel> dic)
    {
        foreach (string[] v in LoadTable(name, "tileAndItem", "id", "nextId", "tileType", "items", "sceneId", "speed"))
        {
            TileAndItemModel m = new TileAndItemModel();
            m.setId(int.Parse(v[0]));
            m.setNextId(int.Parse(v[1]));
            m.setTileType(int.Parse(v[2]));
            m.setItemTypeList(v[3]);
            m.setSceneId(int.Parse(v[4]));
            m.setSpeed(int.Parse(v[5]));
            dic.Add(m.getId(), m);
        }
    }

    /// <summary>
    /// Uniform pick: UnityEngine.Random.Range with int bounds excludes the upper bound, so the
    /// index runs from 0 to Count-1. On an empty list Range(0, 0) gives 0 and the indexer throws
    /// ArgumentOutOfRangeException.
    /// </summary>
    private static T RandomOf<T>(List<T> list)
    {
        return list[UnityEngine.Random.Range(0, list.Count)];
    }

    /// <summary>
    /// GetValueOrDefault returns the type's default (null for a class) instead of throwing when the
    /// id is absent; the other single-row dictionary getters behave the same way.
    /// </summary>
    public TileModel GetTileByID(int id)
    {
        return tileDic.GetValueOrDefault(id);
    }

    /// <summary>
    /// Returns a new list in file order, empty when no tile has that difficulty.
    /// </summary>
    public List<TileModel> GetTileListByDiffcultId(int diffcultId)
    {
        return tileList.FindAll(m => m.getDifficult() == diffcultId);
    }

    public List<TileItemModel> GetTileItemByDifficult(int difficult)
    {
        return tileItemList.FindAll(m => m.getDiffcult() == difficult && m.getMark() == 0);
    }

    public TileItemModel GetTileItemById(int id)
    {
        return tileItemDic.GetValueOrDefault(id);
    }

    public List<TileItemModel> GetWingItemList()
    {
        return tileItemList.FindAll(m => m.getMark() == 1);
    }

    /// <summary>
    /// tilesCount 不大于 count 的最后一行
    /// </summary>
    public TileSpeedModel GetTileSpeedByTilesCount(int count)
    {
        // Starting from the first row means a count below every threshold still gets a row; an
        // empty table throws here.
        TileSpeedModel result = tileSpeedList[0];
        // Scans all rows and keeps the last match in file order, which is the largest threshold
        // only when the rows are ascending. With thresholds 0, 50, 120, a count of 80 gives the 50
        // row, 200 gives the 120 row, and -5 falls back to the first row.
        foreach (TileSpeedModel m in tileSpeedList)
        {
            if (m.getTilesCount() <= count)
            {
                result = m;
            }
        }
        return result;
    }

    /// <summary>
    /// Same threshold rule as GetTileSpeedByTilesCount, applied to the activity tile sort rows.
    /// </summary>
    public TileSortModel GetActivityTileSortByTilesCount(int count)
    {
        TileSortModel result = activityTileSortList[0];
        foreach (TileSortModel m in activityTileSortList)
        {
            if (m.getTilesCount() <= count)
            {
                result = m;
            }
        }
        return result;
    }

    public int GetRandomTileIdInTileIndexByTileType(int tileType)
    {
        // Picks uniformly among the tileIndex rows of that type; a type with no rows gives an
        // empty list and a throw in RandomOf.
        return RandomOf(tileIndexList.FindAll(m => m.getTileType() == tileType)).getTileId();
    }

    public int GetRandomTileAndItemId(int sceneId)
    {
        // Takes rows whose stored id is 2 (normal-segment start) in the given scene; the easy
        // variant below uses 1.
        return RandomOf(obstructsIndexList.FindAll(m => m.getId() == 2 && m.getSceneId() == sceneId)).getTileAndItemId();
    }

    public int GetRandomEasyTileAndItemId(int sceneId)
    {
        return RandomOf(obstructsIndexList.FindAll(m => m.getId() == 1 && m.getSceneId() == sceneId)).getTileAndItemId();
    }

    public TileAndItemModel GetTileAndItemModelById(int id)
    {
        return tileAndItemDic.GetValueOrDefault(id);
    }

    public TileAndItemModel GetRiskLevelTileAndItemModelById(int id)
    {
        return riskLevelTileAndItemDic.GetValueOrDefault(id);
    }

    /// <summary>
    /// Throws through RandomOf when no row has that isFirst value.
    /// </summary>
    public TransfromItemModel GetRandomTransfromItemModelByType(int type)
    {
        return RandomOf(transfromItemList.FindAll(m => m.getIsFirst() == type));
    }

    public ForkRoadModel GetRandomForkRoad()
    {
        return RandomOf(forkRoadList);
    }

    public DiffcultModel GetDiffcultById(int id)
    {
        return diffcultDic.GetValueOrDefault(id);
    }

    public GameRuleModel GetGameRuleByID(int id)
    {
        return gameRuleDic.GetValueOrDefault(id);
    }

    public BossModel GetBossById(int id)
    {
        return bossDic.GetValueOrDefault(id);
    }

    public EffectModel GetEffectByID(int id)
    {
        return effectDic.GetValueOrDefault(id);
    }

    /// <summary>
    /// Returns the stored list itself, not a copy, so changes made by a caller are seen by every
    /// later caller; the same holds wherever a getter returns a field directly.
    /// </summary>
    public List<EffectModel> GetEffectList()
    {
        return effectList;
    }

    public List<AudioModel> GetAllAudioModel()
    {
        return audioList;
    }

    public AudioModel GetAudioModelById(int id)
    {
        return audioDic.GetValueOrDefault(id);
    }

    public TiaoZiModel GetTiaoZiByID(int id)
    {
        return tiaoZiDic.GetValueOrDefault(id);
    }

    public ItemModel GetItemById(int id)
    {
        return itemDic.GetValueOrDefault(id);
    }

    public List<ItemModel> GetItemListByDiffcultId(int diffcultId)
    {
        // Unlike the other getters, this one indexes the dictionaries directly, so an unknown
        // difficulty id or an item id missing from Item_Config throws KeyNotFoundException. The
        // items cell is split on ',' into ints, and each one maps to its ItemModel in cell order.
        return MySpliteStringUtil.SpliteStringToList_Int(diffcultDic[diffcultId].getItems(), ',').ConvertAll(id => itemDic[id]);
    }

    /// <summary>
    /// 在 itemType 相同的物品里随机取一个
    /// </summary>
    public ItemModel GetRandomItemByType(int itemType)
    {
        // Filters on itemType, so passing the id of a class's first item draws from that whole
        // class; a type with no items throws in RandomOf.
        return RandomOf(itemList.FindAll(m => m.getItemType() == itemType));
    }

    public SkillModel GetSkillById(int id)
    {
        return skillDic.GetValueOrDefault(id);
    }

    public SkillRateModel GetSkillRateModelByLv(int lv)
    {
        // lv is the key here, matching how skillRateDic was filled.
        return skillRateDic.GetValueOrDefault(lv);
    }

    public RiskLevelModel GetRiskLevelModelById(int id)
    {
        return riskLevelDic.GetValueOrDefault(id);
    }

    public List<RiskLevelModel> GetRiskLevelModelList()
    {
        return riskLevelList;
    }

    #endregion

    #region 主界面用的配置：英雄、等级、服装、宠物、村长产出、商城、充值、礼包、礼品码、抽奖、签到、玩家等级

    /// <summary>
    /// Menu tables are kept only as lists; their getters scan with Find, which returns the first
    /// match in file order or the default.
    /// </summary>
    private List<HeroModel> heroList = new List<HeroModel>();
    private List<HeroLvModel> heroLvList = new List<HeroLvModel>();
    private List<SkillLvUpPriceModel> skillLvUpPriceList = new List<SkillLvUpPriceModel>();
    private List<ClothesModel> clothesList = new List<ClothesModel>();
    /// <summary>
    /// Left null until LoadMenuTables assigns them from the set singletons.
    /// </summary>
    private List<PetsModel> petsList;
    private List<PossibilitiesModel> possibilityList;
    private List<ShopModel> shopList = new List<ShopModel>();
    private List<RechargeModel> rechargeList = new List<RechargeModel>();
    private List<GiftBagModel> giftBagList = new List<GiftBagModel>();
    private List<GiftCodeModel> giftCodeList = new List<GiftCodeModel>();
    private List<LuckDrawModel> luckDrawList = new List<LuckDrawModel>();
    private List<SignInModel> signInList = new List<SignInModel>();
    private List<PlayerLvModel> playerLvList = new List<PlayerLvModel>();

    private void LoadMenuTables()
    {
        // Hero rows need all 21 attributes, v[0] to v[20]. Enum columns in this region hold
        // numbers cast straight to the enum, whereas the run tables pass names to Enum.Parse.
        foreach (string[] v in LoadTable("Hero_Config", "hero", "id", "name", "showName", "level", "hp", "speed", "heroType", "order",
            "isUnLock", "unLockType", "unLockCost", "unLockSMSId", "showPrice", "assetPath", "passiveSkill", "skillDesc",
            "audio", "bossStartVoice", "hiAudio", "jumpAudio", "clothes"))
        {
            HeroModel model = new HeroModel();
            model.Id = int.Parse(v[0]);
            model.Name = v[1];
            model.setShowName(v[2]);
            model.Level = int.Parse(v[3]);
            model.HP = int.Parse(v[4]);
            model.Speed = int.Parse(v[5]);
            model.setHeroType((HeroModel.HeroType)int.Parse(v[6]));
            model.setOrder(int.Parse(v[7]));
            model.IsUnLock = int.Parse(v[8]);
            model.setUnLockType((HeroUnlockEnum)int.Parse(v[9]));
            model.setUnLockCost(v[10]);
            model.setUnLockSMSId(int.Parse(v[11]));
            model.setShowPrice(v[12]);
            model.setAssetPath(v[13]);
            model.setPassiveSkill(v[14]);
            model.setSkillDesc(v[15]);
            model.setAudioStr(v[16]);
            model.setBossStartVoiceId(v[17]);
            model.setHiAudioId(v[18]);
            model.setJumpAudioId(v[19]);
            model.setClothesList(v[20]);
            heroList.Add(model);
        }

        // HeroLv rows have no id column; GetHeroLvByLv finds them by Lv.
        foreach (string[] v in LoadTable("HeroLv_Config", "heroLv", "lv", "hp", "goldCoinAddition", "lvUpCost", "lvUpType", "skillState"))
        {
            HeroLvModel model = new HeroLvModel();
            model.Lv = int.Parse(v[0]);
            model.HP = int.Parse(v[1]);
            model.GoldCoinAddition = float.Parse(v[2]);
            model.LvUpCost = v[3];
            model.LvUpType = (HeroLvUpEnum)int.Parse(v[4]);
            model.SkillState = int.Parse(v[5]);
            heroLvList.Add(model);
        }

        foreach (string[] v in LoadTable("SkillLvUpPrice_Config", "skillLvUpPrice", "id", "skillName", "icon", "skillType", "skillDesc", "price"))
        {
            SkillLvUpPriceModel model = new SkillLvUpPriceModel();
            model.setId(int.Parse(v[0]));
            model.setSkillName(v[1]);
            model.setIcon(v[2]);
            model.SetSkillType((SkillPriceType)int.Parse(v[3]));
            model.setSkillDesc(v[4]);
            // The price cell is split by the utility with ';' and ',' into integer key/value
            // pairs, and each pair is added to the model in turn.
            foreach (KeyValuePair<int, int> price in MySpliteStringUtil.SpliteStringToDic_Int_Int(v[5], ';', ','))
            {
                model.AddPriceToDictionary(price.Key, price.Value);
            }
            skillLvUpPriceList.Add(model);
        }

        // Sixteen attributes, v[0] to v[15]; assetPath goes in through setAssetPass.
        foreach (string[] v in LoadTable("Clothes_Config", "clothes", "id", "clothesName", "showName", "owner", "isMoRen", "icon", "bigIcon",
            "assetPath", "heroDesc", "clothesDesc", "addHp", "unlockCost", "unlockPriceDesc", "unLockSMSId", "customId", "collectionUnlockNum"))
        {
            ClothesModel model = new ClothesModel();
            model.Id = int.Parse(v[0]);
            model.setClothesName(v[1]);
            model.setShowName(v[2]);
            model.setClotheOwner(int.Parse(v[3]));
            model.setIsMoRen(int.Parse(v[4]));
            model.setIcon(v[5]);
            model.setBigIcon(v[6]);
            model.setAssetPass(v[7]);
            model.setHeroDesc(v[8]);
            model.setClothesDesc(v[9]);
            model.setAddHp(int.Parse(v[10]));
            model.setUnlockCost(v[11]);
            model.setUnlockPriceDesc(v[12]);
            model.setUnLockSMSId(int.Parse(v[13]));
            model.setCustomId(int.Parse(v[14]));
            model.setCollectionUnlockNum(int.Parse(v[15]));
            clothesList.Add(model);
        }

        // 宠物和村长产出表由各自的 Set 读入（Config/Chongwu_Config、Config/PossibilityOfItemProduce_Config）；
        // 产出表每取一次列表就按 copycount 再展开一次，所以只取这一次
        ((XmlSetRemote)PetsSet.GetInstance()).LoadYourXML(null, null);
        // The casts require the singletons to implement these types, otherwise
        // InvalidCastException aborts the load; the list reference kept here is what
        // GetPetsModelList returns from then on.
        petsList = ((PetsSetRemote)PetsSet.GetInstance()).GetContentModelList();
        ((XmlSetRemote)PossibilitiesModelSet.GetInstance()).LoadYourXML(null, null);
        possibilityList = ((PossibilitiesModelSetRemote)PossibilitiesModelSet.GetInstance()).GetContentModelList();

        // price and items go to the model setters as raw strings.
        foreach (string[] v in LoadTable("Shop_Config", "shop", "id", "name", "type", "showStr", "icon", "showOrder", "price", "items"))
        {
            ShopModel model = new ShopModel();
            model.Id = int.Parse(v[0]);
            model.Name = v[1];
            model.Type = (ShopTypeEnum)int.Parse(v[2]);
            model.ShowStr = v[3];
            model.Icon = v[4];
            model.ShowOrder = int.Parse(v[5]);
            model.setPrice(v[6]);
            model.setItems(v[7]);
            shopList.Add(model);
        }

        // Price is an int while showPrice is a display string; the ItemId and ItemNum that
        // GetFirstCanBuyRechargeModel filters on are not assigned here by name.
        foreach (string[] v in LoadTable("Recharge_Config", "recharge", "id", "name", "price", "showPrice", "showStr", "items", "icon",
            "discount", "showOrder", "smsNum"))
        {
            RechargeModel model = new RechargeModel();
            model.Id = int.Parse(v[0]);
            model.Name = v[1];
            model.Price = int.Parse(v[2]);
            model.setShowPrice(v[3]);
            model.ShowStr = v[4];
            model.SetItems(v[5]);
            model.Icon = v[6];
            model.Discount = v[7];
            model.ShowOrder = int.Parse(v[8]);
            model.SMSNum = int.Parse(v[9]);
            rechargeList.Add(model);
        }

        foreach (string[] v in LoadTable("GiftBag_Config", "giftBag", "id", "type", "heroId", "goods", "sms", "showPrice", "showOrder", "isDisappear"))
        {
            GiftBagModel model = new GiftBagModel();
            model.Id = int.Parse(v[0]);
            model.Type = (GiftBagEnum)int.Parse(v[1]);
            model.HeroId = int.Parse(v[2]);
            model.Goods = v[3];
            model.SMS = int.Parse(v[4]);
            model.ShowPrice = v[5];
            model.ShowOrder = int.Parse(v[6]);
            model.IsDisappear = int.Parse(v[7]);
            giftBagList.Add(model);
        }

        // Gift codes have no id column; the code string itself is the key GetGiftCodeByCode
        // matches.
        foreach (string[] v in LoadTable("GiftCode_Config", "giftCode", "code", "itemType", "itemOrClothesId"))
        {
            GiftCodeModel model = new GiftCodeModel();
            model.setCode(v[0]);
            model.setItemType(int.Parse(v[1]));
            model.setItemOrClothesId(int.Parse(v[2]));
            giftCodeList.Add(model);
        }

        foreach (string[] v in LoadTable("LuckDraw_Config", "luckDraw", "id", "name", "priceType", "prize", "weight", "prizeUseDesc"))
        {
            LuckDrawModel model = new LuckDrawModel();
            model.Id = int.Parse(v[0]);
            model.setName(v[1]);
            model.setPriceType((LuckDrawEnum)int.Parse(v[2]));
            model.setPrize(v[3]);
            model.setWeight(int.Parse(v[4]));
            model.setPrizeUseDesc(v[5]);
            luckDrawList.Add(model);
        }

        foreach (string[] v in LoadTable("SignIn_Config", "signIn", "id", "day", "prize", "buQianCost"))
        {
            SignInModel model = new SignInModel();
            model.Id = int.Parse(v[0]);
            model.Day = int.Parse(v[1]);
            model.setPrize(v[2]);
            model.setBuQianCost(v[3]);
            signInList.Add(model);
        }

        // The totalExp column is stored as TotalMaxExp.
        foreach (string[] v in LoadTable("PlayerLv_Config", "playerLv", "id", "lv", "showName", "maxExp", "totalExp", "playerTitle"))
        {
            PlayerLvModel model = new PlayerLvModel();
            model.Id = int.Parse(v[0]);
            model.Lv = int.Parse(v[1]);
            model.ShowName = v[2];
            model.MaxExp = int.Parse(v[3]);
            model.TotalMaxExp = int.Parse(v[4]);
            model.PlayerTitle = v[5];
            playerLvList.Add(model);
        }
    }

    /// <summary>
    /// Linear Find by Id: first match or the default, and rows that repeat an earlier id are never
    /// returned.
    /// </summary>
    public HeroModel GetHeroByID(int id)
    {
        return heroList.Find(m => m.Id == id);
    }

    public List<HeroModel> GetHeroList()
    {
        return heroList;
    }

    public HeroLvModel GetHeroLvByLv(int lv)
    {
        return heroLvList.Find(m => m.Lv == lv);
    }

    public List<SkillLvUpPriceModel> GetAllSkillLvUpPriceModel()
    {
        return skillLvUpPriceList;
    }

    public List<ClothesModel> GetClothesList()
    {
        return clothesList;
    }

    public ClothesModel GetClothesModelById(int id)
    {
        return clothesList.Find(m => m.Id == id);
    }

    /// <summary>
    /// 按 id 升序（LoadXMLUtl.GetModelByID 二分查找），宠物的解锁和升级状态保存在这些对象上
    /// </summary>
    public List<PetsModel> GetPetsModelList()
    {
        return petsList;
    }

    public List<PossibilitiesModel> GetPossibiltyModelList()
    {
        return possibilityList;
    }

    public ShopModel GetShopById(int id)
    {
        return shopList.Find(m => m.Id == id);
    }

    public List<ShopModel> GetAllShopList()
    {
        return shopList;
    }

    public RechargeModel GetRechargeById(int id)
    {
        return rechargeList.Find(m => m.Id == id);
    }

    public List<RechargeModel> GetRechargeList()
    {
        return rechargeList;
    }

    /// <summary>
    /// 给 itemId 的充值包里数量最少而又够 count 的那个；都不够时给数量最多的
    /// </summary>
    public RechargeModel GetFirstCanBuyRechargeModel(int itemId, int count)
    {
        // Stays null when no pack sells itemId.
        RechargeModel result = null;
        // OrderBy is ascending and stable, so result ends as the first pack whose ItemNum is at
        // least count, or the largest pack when none is big enough. With packs of 10, 50 and 100,
        // count 30 gives 50 and count 200 gives 100.
        foreach (RechargeModel model in rechargeList.Where(m => m.ItemId == itemId).OrderBy(m => m.ItemNum))
        {
            result = model;
            if (model.ItemNum >= count)
            {
                break;
            }
        }
        return result;
    }

    public List<GiftBagModel> GetGiftBagList()
    {
        return giftBagList;
    }

    public GiftBagModel GetGiftBagModelById(int id)
    {
        return giftBagList.Find(m => m.Id == id);
    }

    /// <summary>
    /// 没有这个码时为 null
    /// </summary>
    public GiftCodeModel GetGiftCodeByCode(string code)
    {
        // == on strings compares ordinally and case-sensitively, so a code must match exactly;
        // repeated codes return the first row.
        return giftCodeList.Find(m => m.getCode() == code);
    }

    public List<LuckDrawModel> GetLuckDrawList()
    {
        return luckDrawList;
    }

    public LuckDrawModel GetLuckDrawModelById(int id)
    {
        return luckDrawList.Find(m => m.Id == id);
    }

    public SignInModel GetSignInModelByDay(int day)
    {
        // First row for that day in file order.
        return signInList.Find(m => m.Day == day);
    }

    public SignInModel GetSignInModelById(int id)
    {
        return signInList.Find(m => m.Id == id);
    }

    public List<SignInModel> GetAllSignInList()
    {
        return signInList;
    }

    public PlayerLvModel GetPlayerLvModelByLv(int lv)
    {
        return playerLvList.Find(m => m.Lv == lv);
    }

    #endregion

    #region 文字类的配置：提示文字、成就、活动、图鉴、每日任务、邀请函、对话、小贴士、NPC名字、随机名字

    /// <summary>
    /// alertText and dialogue keep their id only as the dictionary key, not on the model.
    /// </summary>
    private Dictionary<int, AlertTextModel> alertTextDic = new Dictionary<int, AlertTextModel>();
    private Dictionary<int, AchieveModel> achieveDic = new Dictionary<int, AchieveModel>();
    private List<AchieveModel> achieveList = new List<AchieveModel>();
    private List<AchieveTypeModel> achieveTypeList = new List<AchieveTypeModel>();
    /// <summary>
    /// Holds the same AchieveTypeModel objects as achieveTypeList, limited to showType 1.
    /// </summary>
    private List<AchieveTypeModel> gameOverAchieveTypeList = new List<AchieveTypeModel>();
    private List<ActivityModel> activityList = new List<ActivityModel>();
    private Dictionary<int, CollectionModel> collectionDic = new Dictionary<int, CollectionModel>();
    private Dictionary<int, DailyQusetModel> dailyQuestDic = new Dictionary<int, DailyQusetModel>();
    private Dictionary<int, GreetingTextModel> greetingTextDic = new Dictionary<int, GreetingTextModel>();
    private Dictionary<int, GreetingTypeModel> greetingTypeDic = new Dictionary<int, GreetingTypeModel>();
    private Dictionary<int, DialogueModel> dialogueDic = new Dictionary<int, DialogueModel>();
    private List<TipsModel> tipsList = new List<TipsModel>();
    private List<NPCNameModel> npcNameList = new List<NPCNameModel>();
    private List<PlayerNameModel> playerNameList = new List<PlayerNameModel>();

    private void LoadTextTables()
    {
        // id is parsed only to be the key; a duplicate makes Add throw.
        foreach (string[] v in LoadTable("AlertText_Config", "alertText", "id", "text", "time"))
        {
            AlertTextModel model = new AlertTextModel();
            model.setText(v[1]);
            model.setTime(float.Parse(v[2]));
            alertTextDic.Add(int.Parse(v[0]), model);
        }

        foreach (string[] v in LoadTable("Achieve_Config", "achieve", "id", "achieveType", "showName", "showDesc", "achieveIcon", "parameter", "prize", "nextId", "showOrder", "customId"))
        {
            AchieveModel model = new AchieveModel();
            model.Id = int.Parse(v[0]);
            model.setAchieveType(int.Parse(v[1]));
            model.setShowName(v[2]);
            model.setShowDesc(v[3]);
            model.setAchieveIcon(v[4]);
            model.setParameter(int.Parse(v[5]));
            model.setPrize(v[6]);
            model.setNextId(int.Parse(v[7]));
            model.ShowOrder = int.Parse(v[8]);
            model.setCustomId(int.Parse(v[9]));
            // The row goes into the list before the dictionary, so a duplicate id throws after it
            // is already listed; the exception still aborts the whole load.
            achieveList.Add(model);
            achieveDic.Add(model.Id, model);
        }

        //showType 1：跑酷中累计的成就，结算界面展示
        foreach (string[] v in LoadTable("AchieveType_Config", "achieveType", "firstAchieveId", "showType"))
        {
            AchieveTypeModel model = new AchieveTypeModel();
            model.FirstAchieveId = int.Parse(v[0]);
            achieveTypeList.Add(model);
            // Exact string test: only the text "1" counts, so " 1" or "01" leaves the type out of
            // the game-over list.
            if (v[1] == "1")
            {
                gameOverAchieveTypeList.Add(model);
            }
        }

        foreach (string[] v in LoadTable("Activity_Config", "activity", "id", "type", "name", "icon", "prize", "maxPlayTimes"))
        {
            ActivityModel model = new ActivityModel();
            model.Id = int.Parse(v[0]);
            // Activity type is parsed by name with Enum.Parse, unlike the numeric casts in the
            // menu tables.
            model.setType((ActivityTypeEnum)Enum.Parse(typeof(ActivityTypeEnum), v[1]));
            model.setName(v[2]);
            model.setIcon(v[3]);
            model.setPrize(v[4]);
            model.setMaxPlayTimes(int.Parse(v[5]));
            activityList.Add(model);
        }

        foreach (string[] v in LoadTable("Collection_Config", "collection", "id", "desc", "icon", "total", "prize"))
        {
            CollectionModel model = new CollectionModel();
            model.Id = int.Parse(v[0]);
            model.setDesc(v[1]);
            model.setIcon(v[2]);
            model.setTotal(int.Parse(v[3]));
            model.setPrize(v[4]);
            collectionDic.Add(model.Id, model);
        }

        //任务的大类、小类写的是任务类型表的Id
        Dictionary<int, DailyQuestTypeModel> questTypeDic = new Dictionary<int, DailyQuestTypeModel>();
        // questTypeDic is a local lookup filled first and used only while DailyQuest_Config loads,
        // then dropped.
        foreach (string[] v in LoadTable("DailyQuestType_Config", "dailyQuestType", "id", "type", "name"))
        {
            DailyQuestTypeModel model = new DailyQuestTypeModel();
            model.setId(int.Parse(v[0]));
            model.setType((DailyQuestType)Enum.Parse(typeof(DailyQuestType), v[1]));
            model.setName(v[2]);
            questTypeDic.Add(model.getId(), model);
        }
        foreach (string[] v in LoadTable("DailyQuest_Config", "dailyQuest", "id", "name", "desc", "icon", "total", "bigType", "smallType", "prize"))
        {
            DailyQusetModel model = new DailyQusetModel();
            model.Id = int.Parse(v[0]);
            model.setName(v[1]);
            model.setDesc(v[2]);
            model.setIcon(v[3]);
            model.setTotal(int.Parse(v[4]));
            // bigType and smallType hold type-table ids that are turned into DailyQuestType values
            // here; an id missing from the type table throws KeyNotFoundException.
            model.setBigType(questTypeDic[int.Parse(v[5])].getType());
            model.setSmallType(questTypeDic[int.Parse(v[6])].getType());
            model.setPrize(v[7]);
            dailyQuestDic.Add(model.Id, model);
        }

        foreach (string[] v in LoadTable("GreetingText_Config", "greetingText", "id", "text", "name"))
        {
            GreetingTextModel model = new GreetingTextModel();
            model.setId(int.Parse(v[0]));
            model.setText(v[1]);
            model.setName(v[2]);
            greetingTextDic.Add(model.getId(), model);
        }

        foreach (string[] v in LoadTable("GreetingType_Config", "greetingType", "id", "type", "greeting", "prize"))
        {
            GreetingTypeModel model = new GreetingTypeModel();
            model.setId(int.Parse(v[0]));
            model.setTypeAndGreetingValueList(int.Parse(v[1]), v[2]);
            model.setPrize(v[3]);
            // Keyed by the model's type, not its id, to match GetGreetingTypeModelByType; two rows
            // with the same type throw.
            greetingTypeDic.Add(model.getType(), model);
        }

        foreach (string[] v in LoadTable("Dialogue_Config", "dialogue", "id", "icon"))
        {
            DialogueModel model = new DialogueModel();
            model.setDialogueIcon(v[1]);
            dialogueDic.Add(int.Parse(v[0]), model);
        }

        foreach (string[] v in LoadTable("Tips_Config", "tips", "id", "text"))
        {
            TipsModel model = new TipsModel();
            model.setId(int.Parse(v[0]));
            model.setText(v[1]);
            tipsList.Add(model);
        }

        foreach (string[] v in LoadTable("NPCName_Config", "npcName", "id", "existTile", "name"))
        {
            NPCNameModel model = new NPCNameModel();
            model.setId(int.Parse(v[0]));
            model.setExistTile(int.Parse(v[1]));
            model.setNpcName(v[2]);
            npcNameList.Add(model);
        }

        foreach (string[] v in LoadTable("PlayerName_Config", "playerName", "id", "surName", "name"))
        {
            PlayerNameModel model = new PlayerNameModel();
            model.setId(int.Parse(v[0]));
            model.setSurName(v[1]);
            model.setName(v[2]);
            playerNameList.Add(model);
        }
    }

    public AlertTextModel GetAlertTextById(int id)
    {
        return alertTextDic.GetValueOrDefault(id);
    }

    public AchieveModel GetAchieveById(int id)
    {
        return achieveDic.GetValueOrDefault(id);
    }

    public List<AchieveModel> GetAchieveList()
    {
        return achieveList;
    }

    public List<AchieveTypeModel> GetAllAchieveTypeModel()
    {
        return achieveTypeList;
    }

    /// <summary>
    /// 结算界面展示的成就类型（跑酷中累计的）
    /// </summary>
    public List<AchieveTypeModel> GetAllAchieveTypeModelByType()
    {
        return gameOverAchieveTypeList;
    }

    public List<ActivityModel> GetAllActivityModel()
    {
        return activityList;
    }

    public CollectionModel GetCollectionModelById(int id)
    {
        return collectionDic.GetValueOrDefault(id);
    }

    public DailyQusetModel GetDailyQuestModelById(int id)
    {
        return dailyQuestDic.GetValueOrDefault(id);
    }

    public GreetingTextModel GetGreetingTextModelById(int id)
    {
        return greetingTextDic.GetValueOrDefault(id);
    }

    public GreetingTypeModel GetGreetingTypeModelByType(int type)
    {
        return greetingTypeDic.GetValueOrDefault(type);
    }

    public DialogueModel GetDialogueById(int id)
    {
        return dialogueDic.GetValueOrDefault(id);
    }

    public TipsModel GetRandomTips()
    {
        // Same uniform pick as RandomOf; an empty Tips table throws.
        return tipsList[UnityEngine.Random.Range(0, tipsList.Count)];
    }

    /// <summary>
    /// 跑过的地块数达到 existTile 的名字中，existTile 最大的那个
    /// </summary>
    public NPCNameModel GetNPCNameByTileCount(int tileCount)
    {
        NPCNameModel result = null;
        foreach (NPCNameModel model in npcNameList)
        {
            // The strict > means the earlier row wins a tie. With existTile 0, 100 and 300, a
            // tileCount of 150 gives the 100 row; when every existTile exceeds tileCount the
            // result stays null.
            if (model.getExistTile() <= tileCount && (result == null || model.getExistTile() > result.getExistTile()))
            {
                result = model;
            }
        }
        return result;
    }

    public PlayerNameModel GetRandomPlayerName()
    {
        // Picks a whole row, so surname and name always come from the same row.
        return playerNameList[UnityEngine.Random.Range(0, playerNameList.Count)];
    }

    #endregion
}
