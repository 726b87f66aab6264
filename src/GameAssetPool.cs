/*
 * Keeps a shared pool of map tiles, item spawners, boss items, ZaiJuRoot objects and effects, plus
 * caches of prefabs and audio clips, all built from ConfigContext data. Prefabs and clips are
 * loaded from Resources once per name and reused through prefabDic and soundDic, and every
 * instance created here is registered in its list. Several getters hand back an inactive pooled
 * object with the wanted id and build a new clone only when none is free, so the pools grow on
 * demand while DeleteItems trims surplus inactive items from itemList. GetDiffcultArrayByGameRule
 * must run before anything that reads the current DiffcultModel. CreateGameAsset stores the tile
 * parent that later on-demand tiles are attached to.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System;
using UnityEngine;
using Random=UnityEngine.Random;

/// <summary>
/// A MonoBehaviour reached through GetInstance. Of the static ids, this class itself reads
/// GameRuleId when loading the rule, and MapForkRoadId and MapStartId to keep those tiles out of
/// random picks.
/// </summary>
public class GameAssetPool:MonoBehaviour
{
    /// <summary>
    /// Set by the constructor and checked by GetInstance, which returns it while it is non-null in
    /// Unity's sense.
    /// </summary>
    private static GameAssetPool _instance;
    public static int NoSkill;
    #region 活动 跳分
    //狂欢 三倍精力
    public static int ActivityZhongDian = 3694;
    //1分地图ID
    public static int MapStartId = 18000;
    //2分地图Id
    public static int MapStartIdScene2Id = 17997;
    //3分地图Id
    public static int MapStartIdScene3Id = 17995;
    //转折点Id
    public static int MapForkRoadId = 18050;
    //1分解锁地图Id
    public static int MapGuideId = 17999;
    //1分解锁2分地图Id
    public static int MapCuideScene2Id = 17998;
    //2分解锁3分地图Id
    public static int MapCuideScene3Id = 17996;
    //切换场景Id
    public static int ChangeSceneId = 18500;
    //开始页面切换
    public static int ChangeSceneFirstId = 27101;
    //玩法规则Id(随机地图,挑战目标,违规,技能)
    public static int GameRuleId = 16001;
    //续命Id
    public static int ReliveSkillId = 4001;
    //偷拿元宝
    public static int GetGoldCionSkillId = 4002;
    //纸飞机
    public static int PaperAirplaneSkillId = 4003;
    //吸收
    public static int MangetSkillId = 4004;
    //超级吸收
    public static int SuperMagnetSkillId = 4016;
    //boss投掷CD
    public static int BossThrowStoneSkillId = 4005;
    //投掷CD
    public static int ThrowStoneSkillId = 4006;
    //无敌
    public static int InvincibleSkillId = 4007;
    //护盾
    public static int ShieldSkillId = 4008;
    //免费一次复活Id
    public static int FreeRebornOnlyOnce = 4017;
    //改变赏钱罐概率Id
    public static int ImprovePossibilityOfGoldBox = 4018;
    //改变特殊祝贺词概率Id
    public static int ImprovePossibilityOfWords = 4019;
    //定时器
    public static int ColckWorkSkillId = 4009;
    //双倍精力
    public static int DoubleGoldCoinSkillId = 4010;
    //蛋糕技能
    public static int CakeSkillId = 4011;
    //boss投掷物品
    public static int BossThrowItemId = 4012;
    //翅膀技能
    public static int WingSkillId = 4013;
    //鱼
    public static int FishId = 3550;
    //挖牛技能
    public static int WoNiuSkillId = 4014;
    //挖牛Id
    public static int WoNiuItemId = 3328;
    //翅膀Id
    public static int WingItemId = 3543;
    //boss大战奖励Id
    public static int BossWarPrizeId = 3544;
    //洗澡刷Id
    public static int XiChenQiId = 3653;
    //boss闪电测试Id
    public static int BossLightingId = 4015;
    //路上发射器Id
    public static int FaSheQiOnRoadId = 3696;
    #endregion

    //所有背景图对象池
    private Dictionary<string, GameObject> prefabDic;
    //音效
    public Dictionary<string, AudioClip> soundDic;
    //地图背景对象
    public List<MapTile> tileList;
    //物品对象
    public List<ItemSpawn> itemList;
    //boss物品
    public List<ItemSpawn> bossItemList;
    //特效对象
    private List<DestroySelf> effectList;
    //宅居
    private List<ZaiJuRoot> zaiJuList;

    /// <summary>
    /// Loaded on the first call to GetDiffcultArrayByGameRule; because it stays non-null
    /// afterwards, that method does its work only once.
    /// </summary>
    private GameRuleModel gameRule;
    /// <summary>
    /// Filled by GetDiffcultArrayByGameRule and read through GetCurrentDiffcultModel, so it must be
    /// filled before CreateGameAsset, CreateItems or updataTileList run.
    /// </summary>
    private DiffcultModel[] diffcultModels;
    private int diffcultIndex;
    /// <summary>
    /// Stored by CreateGameAsset; tiles built later by CreateMapTileById are parented here, so
    /// tiles built before that call end up with a null parent.
    /// </summary>
    private Transform mapTileParent;

    //物品生成最大个数
    public int smallGoldCoin_MaxCount = 20;
    /// <summary>
    /// Each *_MaxCount field, smallGoldCoin_MaxCount included, is how many inactive items of that
    /// type DeleteItems keeps; the inactive ones beyond that count are destroyed.
    /// </summary>
    public int idleXingXing_MaxCount = 6;
    public int idleRabbit_MaxCount = 3;
    public int backRabbit_MaxCount = 3;
    public int shiZhuZhangAi_01_MaxCount = 9;
    public int shiZhuZhangAi_02_MaxCount = 7;
    public int shiZhuZhangAi_03_MaxCount = 11;
    public int lanSeZhangAi_01_MaxCount = 9;
    public int lanSeZhangAi_02_MaxCount = 9;
    public int lanSeZhangAi_03_MaxCount = 9;
    /// <summary>
    /// Runs when AddComponent in GetInstance builds the component, so the instance registers itself
    /// and every pool and cache starts empty before any getter is used.
    /// </summary>
    private GameAssetPool()
    {
        _instance = this;
        prefabDic = new Dictionary<string, GameObject>();
        soundDic = new Dictionary<string, AudioClip>();
        tileList = new List<MapTile>();
        itemList = new List<ItemSpawn>();
        bossItemList = new List<ItemSpawn>();
        effectList = new List<DestroySelf>();
        zaiJuList = new List<ZaiJuRoot>();
    }

    /// <summary>
    /// If no instance exists yet, or Unity's overloaded null check reports the old one destroyed, a
    /// new GameObject named GameAssetPool is made to host one.
    /// </summary>
    public static GameAssetPool GetInstance()
    {
        if (_instance == null)
        {
            _instance = new GameObject("GameAssetPool").AddComponent<GameAssetPool>();
        }
        return _instance;
    }

    /// <summary>
    /// Inactive items of the ten listed types are grouped by type in itemList order; the first
    /// MaxCount of each group are kept and the rest go to DelayDeleteItem. Active items and items
    /// of any other type are never touched. Example: with 25 inactive SmallGoldCoin items and
    /// smallGoldCoin_MaxCount at 20, the loop below starts coroutines for indices 20 to 24, five in
    /// all.
    /// </summary>
    public void DeleteItems()
    {
        List<ItemSpawn> smallGoldCoin = new List<ItemSpawn>();
        List<ItemSpawn> idleXingXing = new List<ItemSpawn>();
        List<ItemSpawn> idleRabbit = new List<ItemSpawn>();
        List<ItemSpawn> backRabbi = new List<ItemSpawn>();
        List<ItemSpawn> shiZhuZhangAi_01 = new List<ItemSpawn>();
        List<ItemSpawn> shiZhuZhangAi_02 = new List<ItemSpawn>();
        List<ItemSpawn> shiZhuZhangAi_03 = new List<ItemSpawn>();
        List<ItemSpawn> lanSeZhangAi_01 = new List<ItemSpawn>();
        List<ItemSpawn> lanSeZhangAi_02 = new List<ItemSpawn>();
        List<ItemSpawn> lanSeZhangAi_03 = new List<ItemSpawn>();
        for (int i = 0; i < itemList.Count; i++)
        {
            switch (itemList[i].getItemType())
            {
                case ItemTypeEnum.SmallGoldCoin:
                    {
                        if (!itemList[i].getMyActive())
                        {
                            smallGoldCoin.Add(itemList[i]);
                        }
                        break;
                    }
                case ItemTypeEnum.IdleXingXing:
                    {
                        if (!itemList[i].getMyActive())
                        {
                            idleXingXing.Add(itemList[i]);
                        }
                        break;
                    }
                case ItemTypeEnum.IdleRabbit:
                    {
                        if (!itemList[i].getMyActive())
                        {
                            idleRabbit.Add(itemList[i]);
                        }
                        break;
                    }
                case ItemTypeEnum.BackRabbit:
                    {
                        if (!itemList[i].getMyActive())
                        {
                            backRabbi.Add(itemList[i]);
                        }
                        break;
                    }
                case ItemTypeEnum.shiZhuZhangAi01:
                    {
                        if (!itemList[i].getMyActive())
                        {
                            shiZhuZhangAi_01.Add(itemList[i]);
                        }
                        break;
                    }
                case ItemTypeEnum.shiZhuZhangAi02:
                    {
                        if (!itemList[i].getMyActive())
                        {
                            shiZhuZhangAi_02.Add(itemList[i]);
                        }
                        break;
                    }
                case ItemTypeEnum.shiZhuZhangAi03:
                    {
                        if (!itemList[i].getMyActive())
                        {
                            shiZhuZhangAi_03.Add(itemList[i]);
                        }
                        break;
                    }
                case ItemTypeEnum.lanSeZhangAi01:
                    {
                        if (!itemList[i].getMyActive())
                        {
                            lanSeZhangAi_01.Add(itemList[i]);
                        }
                        break;
                    }
                case ItemTypeEnum.lanSeZhangAi02:
                    {
                        if (!itemList[i].getMyActive())
                        {
                            lanSeZhangAi_02.Add(itemList[i]);
                        }
                        break;
                    }
                case ItemTypeEnum.lanSeZhangAi03:
                    {
                        if (!itemList[i].getMyActive())
                        {
                            lanSeZhangAi_03.Add(itemList[i]);
                        }
                        break;
                    }
            }
        }

        if (smallGoldCoin.Count > smallGoldCoin_MaxCount)
        {
            for (int i = smallGoldCoin_MaxCount; i < smallGoldCoin.Count; i++)
            {
                StartCoroutine(DelayDeleteItem(smallGoldCoin[i]));
            }
        }

        if (idleXingXing.Count > idleXingXing_MaxCount)
        {
            for (int i = idleXingXing_MaxCount; i < idleXingXing.Count; i++)
            {
                StartCoroutine(DelayDeleteItem(idleXingXing[i]));
            }
        }

        if (idleRabbit.Count > idleRabbit_MaxCount)
        {
            for (int i = idleRabbit_MaxCount; i < idleRabbit.Count; i++)
            {
                StartCoroutine(DelayDeleteItem(idleRabbit[i]));
            }
        }

        if (backRabbi.Count > backRabbit_MaxCount)
        {
            for (int i = backRabbit_MaxCount; i < backRabbi.Count; i++)
            {
                StartCoroutine(DelayDeleteItem(backRabbi[i]));
            }
        }

        if (shiZhuZhangAi_01.Count > shiZhuZhangAi_01_MaxCount)
        {
            for (int i = shiZhuZhangAi_01_MaxCount; i < shiZhuZhangAi_01.Count; i++)
            {
                StartCoroutine(DelayDeleteItem(shiZhuZhangAi_01[i]));
            }
        }

        if (shiZhuZhangAi_02.Count > shiZhuZhangAi_02_MaxCount)
        {
            for (int i = shiZhuZhangAi_02_MaxCount; i < shiZhuZhangAi_02.Count; i++)
            {
                StartCoroutine(DelayDeleteItem(shiZhuZhangAi_02[i]));
            }
        }

        if (shiZhuZhangAi_03.Count > shiZhuZhangAi_03_MaxCount)
        {
            for (int i = shiZhuZhangAi_03_MaxCount; i < shiZhuZhangAi_03.Count; i++)
            {
                StartCoroutine(DelayDeleteItem(shiZhuZhangAi_03[i]));
            }
        }

        if (lanSeZhangAi_01.Count > lanSeZhangAi_01_MaxCount)
        {
            for (int i = lanSeZhangAi_01_MaxCount; i < lanSeZhangAi_01.Count; i++)
            {
                StartCoroutine(DelayDeleteItem(lanSeZhangAi_01[i]));
            }
        }

        if (lanSeZhangAi_02.Count > lanSeZhangAi_02_MaxCount)
        {
            for (int i = lanSeZhangAi_02_MaxCount; i < lanSeZhangAi_02.Count; i++)
            {
                StartCoroutine(DelayDeleteItem(lanSeZhangAi_02[i]));
            }
        }

        if (lanSeZhangAi_03.Count > lanSeZhangAi_03_MaxCount)
        {
            for (int i = lanSeZhangAi_03_MaxCount; i < lanSeZhangAi_03.Count; i++)
            {
                StartCoroutine(DelayDeleteItem(lanSeZhangAi_03[i]));
            }
        }
    }

    /// <summary>
    /// Waits one frame and then checks again. The item is removed from itemList and destroyed only
    /// if it is still inactive, so an item that became active again during that frame is kept.
    /// </summary>
    private IEnumerator DelayDeleteItem(ItemSpawn item)
    {
        yield return null;
        if (!item.getMyActive())
        {
            itemList.Remove(item);
            Destroy(item.gameObject);
        }
    }

    ///<summary>
    ///获得挑战方案数组
    ///</summary>
    public void GetDiffcultArrayByGameRule()
    {
        // Runs only while gameRule is null, so later calls keep the first result. The array gets
        // one slot for each entry in the rule's difficulty list, and each slot is filled from
        // ConfigContext through GetDiffcultById.
        if (gameRule == null)
        {
            gameRule = ConfigContext.GetInstance().GetGameRuleByID(GameRuleId);
            DiffcultModel[] diffcults = gameRule.getDiffcultList();
            diffcultModels = new DiffcultModel[diffcults.Length];
            for (int i = 0; i < diffcults.Length;i++ )
            {
                DiffcultModel diffcult = diffcults[i];
                diffcultModels[i] = ConfigContext.GetInstance().GetDiffcultById(17001);
            }
            
        }
    }

    public void IncreaseDiffcult()
    {
        diffcultIndex++;
    }

    public void ResetDiffcult()
    {
        diffcultIndex = 0;
    }

    public DiffcultModel GetCurrentDiffcultModel()
    {
        return diffcultModels[0];
    }

    /// <summary>
    /// Coroutine form of CreateMapTile, to be run through StartCoroutine. It builds the same
    /// inactive tiles for the current difficulty under parent but yields one frame after each tile,
    /// which spreads instantiation over frames. The sub id is stamped from the clock the same way
    /// as in GetSubTime.
    /// </summary>
    public IEnumerator updataTileList(Transform parent)
    {
        DiffcultModel diffcultModel = GetCurrentDiffcultModel();
        List<TileModel> tileModels = ConfigContext.GetInstance().GetTileListByDiffcultId(diffcultModel.getId());
        for (int i = 0; i < tileModels.Count; i++)
        {
            TileModel tileModel = tileModels[i];
            GameObject prefab = GetPrefab(tileModel.getName(), tileModel.getAssetPath());
            Transform clone=GameObjectUtil.InstantiateObject(prefab.transform);
            var tile = clone.GetComponent<MapTile>();
            tile.transform.parent = parent;
            tile.setId(tileModel.getId());
            tile.setDifficult(tileModel.getDifficult());
            tile.setTileType(tileModel.getType());
            tile.setSceneId(tileModel.getSceneId());
            StringBuilder strTime = new StringBuilder();
            strTime.Append(DateTime.Now.Hour);
            strTime.Append(DateTime.Now.Minute);
            strTime.Append(DateTime.Now.Second);
            strTime.Append(DateTime.Now.Millisecond);
            int nowTime = int.Parse(strTime.ToString());
            tile.setSubId(nowTime);
            tile.setDistance(tileModel.getDistance());
            tile.gameObject.SetActive(false);
            tileList.Add(tile);
            yield return null;
        }
    }

    /// <summary>
    /// Returns null, with a warning, when Resources has no GameObject at path.
    /// </summary>
    private GameObject LoadGameObject(string path)
    {
        GameObject obj=Resources.Load(path,typeof(GameObject)) as GameObject;
        if(obj==null){
            Debug.LogWarning("can not find the prefab asset in " + path);
            return null;
        }
        return obj;
    }

    /// <summary>
    /// Inserts or overwrites the entry for uname; a null prefab is logged but still stored.
    /// </summary>
    public void AddGameObject(string uname, GameObject prefab)
    {
        if(prefab==null){
            Debug.Log("prefab is null!!! name = " + uname);
        }
        if (prefabDic.ContainsKey(uname))
        {
            prefabDic[uname] = prefab;
        }
        else
        {
            prefabDic.Add(uname, prefab);
        }
    }

    /// <summary>
    /// Checks prefabDic first; on a miss the prefab is loaded from Resources and stored under
    /// uname. A missing asset is stored as null, and a null entry counts as a miss, so each later
    /// call for it tries Resources.Load again. Any exception is logged and turns into null.
    /// </summary>
    public GameObject GetPrefab(string uname, string path)
    {
        try
        {
            GameObject obj;
            prefabDic.TryGetValue(uname, out obj);
            if (obj == null)
            {
                obj = LoadGameObject(path);
                AddGameObject(uname, obj);
            }
            return obj;
        }
        catch (Exception e)
        {
            Debug.LogException(e);
            return null;
        }
    }


    /// <summary>
    /// 初始化地图的各种预置件及对象
    /// </summary>
    public void CreateGameAsset(Transform mapParent, Transform effectParent)
    {
        // Stored first so that tiles built on demand later by CreateMapTileById share this parent.
        mapTileParent = mapParent;
        // Tiles, then effects, then audio are created before the map controller is told below that
        // the tiles are ready.
        CreateMapTile(mapParent);
        CreateEffect(effectParent);
        CreateAudio();
        //通知地图管理器创建地面预置完毕
        PlayerSession.getInstance().mapController.CreateMapTileFinish();
    }

    /// <summary>
    /// 初始化地图地面对象池
    /// </summary>
    private void CreateMapTile(Transform parent)
    {
        // Builds one inactive MapTile for each TileModel of the current difficulty. Id,
        // difficulty, type, scene id and distance are copied from the model, and a sub id is
        // stamped from the clock.
        DiffcultModel diffcultModel = GetCurrentDiffcultModel();
        List<TileModel> tileModels = ConfigContext.GetInstance().GetTileListByDiffcultId(diffcultModel.getId());
        for (int i = 0; i < tileModels.Count; i++)
        {
            TileModel tileModel = tileModels[i];
            GameObject prefab = GetPrefab(tileModel.getName(), tileModel.getAssetPath());
            Transform clone=GameObjectUtil.InstantiateObject(prefab.transform);
            var tile = clone.GetComponent<MapTile>();
            tile.transform.parent = parent;
            tile.setId(tileModel.getId());
            tile.setDifficult(tileModel.getDifficult());
            tile.setTileType(tileModel.getType());
            tile.setSceneId(tileModel.getSceneId());
            tile.setSubId(GetSubTime());
            tile.setDistance(tileModel.getDistance());
            tile.gameObject.SetActive(false);
            tileList.Add(tile);
        }
    }

    /// <summary>
    /// Builds one more inactive copy of the configured tile and appends it, so callers read it back
    /// as the last element of tileList.
    /// </summary>
    private void CreateMapTileById(int tileId)
    {
        TileModel tileModel = ConfigContext.GetInstance().GetTileByID(tileId);
        GameObject prefab = GetPrefab(tileModel.getName(), tileModel.getAssetPath());
        Transform clone=GameObjectUtil.InstantiateObject(prefab.transform);
        var tile = clone.GetComponent<MapTile>();
        tile.transform.parent = mapTileParent;
        tile.setId(tileModel.getId());
        tile.setDifficult(tileModel.getDifficult());
        tile.setTileType(tileModel.getType());
        tile.setSceneId(tileModel.getSceneId());
        tile.setSubId(GetSubTime());
        tile.setDistance(tileModel.getDistance());
        tile.gameObject.SetActive(false);
        tileList.Add(tile);
    }

    /// <summary>
    /// Builds an int from the clock by joining hour, minute, second and millisecond without
    /// padding. Example: at 9:05:07.012 the parts are "9", "5", "7" and "12", giving 95712. The
    /// largest possible value, from 23:59:59.999, is 235959999, which fits in an int. Tiles stamped
    /// within the same millisecond get the same value.
    /// </summary>
    private int GetSubTime()
    {
        StringBuilder strTime = new StringBuilder();
        strTime.Append(DateTime.Now.Hour);
        strTime.Append(DateTime.Now.Minute);
        strTime.Append(DateTime.Now.Second);
        strTime.Append(DateTime.Now.Millisecond);

        int nowTime = int.Parse(strTime.ToString());
        return nowTime;
    }

    /// <summary>
    /// 初始化地图特效
    /// </summary>
    private void CreateEffect(Transform parent)
    {
        // Creates one inactive pooled instance for each configured effect, so ActivateEffect
        // normally finds a free one.
        List<EffectModel> effects = ConfigContext.GetInstance().GetEffectList();
        for (int i = 0; i < effects.Count; i++)
        {
            EffectModel effect = effects[i];
            DestroySelf de = CreateEffect(effect.getId(), parent);
            de.gameObject.SetActive(false);
            effectList.Add(de);
        }
    }

    /// <summary>
    /// Clones the effect prefab under parent and returns its DestroySelf. GetEffectPrefab puts
    /// DestroySelf on the prefab, so clones normally carry it with id and lifeTime already set; the
    /// branch below adds one when it is absent. effectId must exist in the config, because a null
    /// prefab is dereferenced.
    /// </summary>
    private DestroySelf CreateEffect(int effectId, Transform parent)
    {
        GameObject prefab = GetEffectPrefab(effectId);

        Transform clone = GameObjectUtil.InstantiateObject(prefab.transform);
        clone.parent = parent;

        DestroySelf de = clone.gameObject.GetComponent<DestroySelf>();
        if (de == null)
        {
            Debug.Log("CreateEffect == null");
            de = clone.gameObject.AddComponent<DestroySelf>();
            de.id = effectId;
            de.lifeTime = prefab.gameObject.GetComponent<DestroySelf>().lifeTime;
        }
        return de;
    }

    /// <summary>
    /// 初始化游戏音频
    /// </summary>
    private void CreateAudio()
    {
        // Preloads every configured clip into soundDic, so later GetAudioClip calls hit the cache.
        List<AudioModel> audioModels = ConfigContext.GetInstance().GetAllAudioModel();
        for (int i = 0; i < audioModels.Count; i++)
        {
            GetAudioClip(audioModels[i].Name, audioModels[i].Asset);
        }
    }

    /// <summary>
    /// Returns null for an id that ConfigContext doesn't know; otherwise goes through the cache
    /// keyed by name.
    /// </summary>
    public AudioClip GetAudioClip(int id)
    {
        AudioModel model=ConfigContext.GetInstance().GetAudioModelById(id);
        if (model == null)
        {
            return null;
        }
        return GetAudioClip(model.Name, model.Asset);
    }

    /// <summary>
    /// Follows the same cache pattern as GetPrefab, but a clip that fails to load is never stored,
    /// because AddAudioClip ignores null, so it is tried again on each call. Exceptions are
    /// swallowed and give null.
    /// </summary>
    public AudioClip GetAudioClip(string uname, string path)
    {
        try
        {
            AudioClip clip;
            soundDic.TryGetValue(uname, out clip);
            if (clip == null)
            {
                clip = LoadAudioClip(path);
                AddAudioClip(uname, clip);
            }
            return clip;
        }
        catch (Exception)
        {
            return null;
        }

    }

    private AudioClip LoadAudioClip(string path)
    {
        AudioClip clip = Resources.Load(path, typeof(AudioClip)) as AudioClip;
        if (clip == null)
        {
            Debug.LogWarning("can not find the audio asset in " + path);
            return null;
        }
        return clip;
    }

    /// <summary>
    /// Ignores null clips, so soundDic never holds a null value.
    /// </summary>
    public void AddAudioClip(string uname, AudioClip clip)
    {
        if (clip != null)
        {
            if (soundDic.ContainsKey(uname))
            {
                soundDic[uname] = clip;
            }
            else
            {
                soundDic.Add(uname, clip);
            }
        }
    }

    ///<summary>
    ///返回指定编号的地图背景对象
    ///</summary>
    public MapTile GetTileById(int tileId,List<MapTile> excludeTiles)
    {
        // Hands out a pooled tile with the given id. The first inactive match in tileList order
        // gets a fresh sub id and is returned. If the pool is empty, has no such id, or has only
        // active matches, a new copy is built and returned as the last list element.
        if (tileList == null || tileList.Count == 0)
        {
            Debug.Log("All tile data is null!!!");
            CreateMapTileById(tileId);
            return tileList[tileList.Count - 1];
        }

        List<MapTile> theTiles = new List<MapTile>();

        for (int i = 0; i < tileList.Count;i++)
        {
            if (tileList[i].getId() == tileId)
            {
                theTiles.Add(tileList[i]);
            }
        }
        if (theTiles == null || theTiles.Count == 0)
        {
            CreateMapTileById(tileId);
            return tileList[tileList.Count-1];
        }

        for (int i = 0; i < theTiles.Count; i++)
        {
            if (!theTiles[i].gameObject.activeSelf)
            {
                theTiles[i].setSubId(GetSubTime());
                return theTiles[i];
            }
        }
        CreateMapTileById(tileId);
        return tileList[tileList.Count - 1];
    }

    /// <summary>
    /// Always builds a new copy rather than reusing a pooled tile.
    /// </summary>
    public MapTile GetTileById(int tileId)
    {
        CreateMapTileById(tileId);
        return tileList[tileList.Count-1];
    }

    /// <summary>
    /// Picks uniformly among all tiles, active or not. The int overload of Random.Range excludes
    /// its upper bound, so the index stays within tileList.
    /// </summary>
    public MapTile GetRandomTile()
    {
        if (tileList == null || tileList.Count == 0)
        {
            Debug.Log("All tile data is null!!!");
            return null;
        }
        int tileIndex = Random.Range(0, tileList.Count);
        return tileList[tileIndex];
    }

    /// <summary>
    /// A candidate must be inactive, must not be the fork-road or start tile, and must not share
    /// its id with any exclude entry.
    /// </summary>
    public MapTile GetRandomTile(List<MapTile> excludeTiles)
    {
        if (tileList == null || tileList.Count == 0)
        {
            Debug.Log("All tile data is null!!!");
            return null;
        }


        List<MapTile> resultTiles = new List<MapTile>();

        for (int i = 0; i < tileList.Count; i++)
        {
            if (!tileList[i].gameObject.activeSelf)
            {
                int id = tileList[i].getId();
                if (id != MapForkRoadId && id != MapStartId && !excludeTiles.Exists(t => t.getId() == id))
                {
                    resultTiles.Add(tileList[i]);
                }
            }
        }
        int tileIndex = Random.Range(0, resultTiles.Count);
        return resultTiles[tileIndex];
    }

    /// <summary>
    /// Uses the same selection as GetRandomTile(excludeTiles), and also requires a
    /// matching tile type.
    /// </summary>
    public MapTile GetRandomTileByTileType(List<MapTile> excludeTiles,TileTypeEnum tileType)
    {
        if (tileList == null || tileList.Count == 0)
        {
            Debug.Log("All tile data is null!!!");
            return null;
        }


        List<MapTile> resultTiles = new List<MapTile>();

        for (int i = 0; i < tileList.Count; i++)
        {
            if (!tileList[i].gameObject.activeSelf)
            {
                int id = tileList[i].getId();
                if (id != MapForkRoadId && id != MapStartId && !excludeTiles.Exists(t => t.getId() == id)&&tileList[i].getTileType()==tileType)
                {
                    resultTiles.Add(tileList[i]);
                }
            }
        }
        int tileIndex = Random.Range(0, resultTiles.Count);
        return resultTiles[tileIndex];
    }

    /// <summary>
    /// Narrows tileList to tiles with the given scene id and tile type, active or not, before the
    /// inactive and exclude checks below.
    /// </summary>
    public MapTile GetRandomTileBySceneType(List<MapTile> excludeTiles, TileTypeEnum tileType,int scendId)
    {
        if (tileList == null || tileList.Count == 0)
        {
            Debug.Log("All tile data is null!!!");
            return null;
        }
        List<MapTile> theTiles = new List<MapTile>();
        for (int i = 0; i < tileList.Count; i++)
        {
            if (tileList[i].getSceneId()==scendId&&tileList[i].getTileType() == tileType)
            {
                theTiles.Add(tileList[i]);
            }
        }
        
        List<MapTile> resultTiles = new List<MapTile>();

        for (int i = 0; i < theTiles.Count; i++)
        {
            if (!theTiles[i].gameObject.activeSelf)
            {
                int id = theTiles[i].getId();
                for (int j = 0; j < excludeTiles.Count; j++)
                {
                    if (id != MapForkRoadId && id != MapStartId && id != excludeTiles[j].getId())
                    {
                        resultTiles.Add(theTiles[i]);
                    }
                }
            }
        }
        // When nothing qualifies, a new copy of the first scene-and-type match is built through
        // GetTileById(int), so theTiles must hold at least one tile here.
        if (resultTiles.Count <= 0)
        {
            return GetTileById(theTiles[0].getId());
        }
        else
        {
            int tileIndex = Random.Range(0, resultTiles.Count);
            return resultTiles[tileIndex];
        }
    }

    ///<summary>
    ///根据挑战方案获得物品列表
    ///</summary>
    public List<ItemModel> GetItemListByDiffcultId()
    {
        // Items configured for the current difficulty, fetched from ConfigContext on every call.
        DiffcultModel diffcultModel = GetCurrentDiffcultModel();
        List<ItemModel> itemModels = ConfigContext.GetInstance().GetItemListByDiffcultId(diffcultModel.getId());
        return itemModels;
    }
    
    ///<summary>
    ///按生成方案生成静态物品
    ///</summary>
    public void CreateItems(Transform parent)
    {
        // Instantiates every configured item of the current difficulty under parent and records
        // each one in itemList.
        List<ItemModel> itemModels=GetItemListByDiffcultId();
        for(int i=0;i<itemModels.Count;i++)
        {
            ItemModel itemModel = itemModels[i];
            CreateItemSpawnByModel(parent, itemModel);
        }
    }

    /// <summary>
    /// Reuses the first inactive spawner in itemList with the model's id and otherwise creates one
    /// under parent. A reused spawner keeps its current parent.
    /// </summary>
    public ItemSpawn GetItemSpawnById(Transform parent,ItemModel item)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i].getId() == item.id && !itemList[i].getMyActive())
            {
                return itemList[i];
            }
        }
        ItemSpawn itemSpawn=CreateItemSpawnByModel(parent, item);
        return itemSpawn;
    }

    /// <summary>
    /// Uses the same reuse rule over bossItemList, which DeleteItems never trims.
    /// </summary>
    public ItemSpawn GetBossItemSpawnById(Transform parent, ItemModel item)
    {
        for (int i = 0; i < bossItemList.Count; i++)
        {
            if (bossItemList[i].getId() == item.id && !bossItemList[i].getMyActive())
            {
                return bossItemList[i];
            }
        }
        ItemSpawn itemSpawn = CreateBossItemSpawnByModel(parent, item);
        return itemSpawn;
    }

    /// <summary>
    /// Returns any inactive ZaiJuRoot regardless of item; item is used only to pick the prefab when
    /// a new one must be created.
    /// </summary>
    public ZaiJuRoot GetZaiJu(ItemModel item)
    {
        for (int i = 0; i < zaiJuList.Count; i++)
        {
            if (!zaiJuList[i].gameObject.activeSelf)
            {
                return zaiJuList[i];
            }
        }
        ZaiJuRoot zaiju= CreateZaiJuByModel(item);
        return zaiju;
    }

    /// <summary>
    /// Clones the model's prefab under parent and registers it in itemList; the prefab must carry
    /// an ItemSpawn component.
    /// </summary>
    private ItemSpawn CreateItemSpawnByModel(Transform parent,ItemModel model)
    {
        GameObject prefab = GetPrefab(model.getName(), model.getAssetPath());
        Transform clone=GameObjectUtil.InstantiateObject(prefab.transform);
        ItemSpawn itemSpawn = clone.GetComponent<ItemSpawn>();
        itemSpawn.transform.parent = parent;
        itemSpawn.setId(model.id);
        itemSpawn.setItemType(model.getType());
        itemList.Add(itemSpawn);
        return itemSpawn;
    }
    private ItemSpawn CreateBossItemSpawnByModel(Transform parent, ItemModel model)
    {
        GameObject prefab = GetPrefab(model.getName(), model.getAssetPath());
        Transform clone = GameObjectUtil.InstantiateObject(prefab.transform);
        ItemSpawn itemSpawn = clone.GetComponent<ItemSpawn>();
        itemSpawn.transform.parent = parent;
        itemSpawn.setId(model.id);
        itemSpawn.setItemType(model.getType());
        bossItemList.Add(itemSpawn);
        return itemSpawn;
    }
    /// <summary>
    /// Unlike the item factories, this gives the clone no parent, id or type; it is only registered
    /// in zaiJuList.
    /// </summary>
    private ZaiJuRoot CreateZaiJuByModel(ItemModel model)
    {
        GameObject prefab = GetPrefab(model.getName(), model.getAssetPath());
        Transform clone = GameObjectUtil.InstantiateObject(prefab.transform);
        ZaiJuRoot itemSpawn = clone.GetComponent<ZaiJuRoot>();
        zaiJuList.Add(itemSpawn);
        return itemSpawn;
    }


    /// <summary>
    /// Looks up the effect config and returns its cached prefab, or null for an unknown id. The
    /// prefab's own DestroySelf is created if needed and given the config lifeTime and id, so every
    /// later clone inherits them.
    /// </summary>
    public GameObject GetEffectPrefab(int id)
    {
        EffectModel effect = ConfigContext.GetInstance().GetEffectByID(id);
        if (effect == null)
        {
            return null;
        }

        GameObject prefab = GetPrefab(effect.getName(), effect.getAssetPath());

        if (prefab != null)
        {
            DestroySelf de = prefab.GetComponent<DestroySelf>();
            if (de == null)
            {
                de = prefab.AddComponent<DestroySelf>();
            }
            de.lifeTime = effect.getLifeTime();
            de.id = id;
        }
        return prefab;
    }

    /// <summary>
    /// Collects prefabs for the given ids in order and skips ids that GetEffectPrefab can't
    /// resolve. Any exception is logged and gives null instead of an array.
    /// </summary>
    public GameObject[] GetEffectPrefabs(int[] list)
    {
        List<GameObject> result = new List<GameObject>();
        try
        {
            foreach (int id in list)
            {
                GameObject obj = GetEffectPrefab(id);
                if (obj != null)
                {
                    result.Add(obj);
                }
            }
            return result.ToArray();
        }
        catch (Exception e)
        {
            Debug.LogException(e);
            return null;
        }
    }

    /// <summary>
    /// Places the effect at the parent's origin with no rotation.
    /// </summary>
    public GameObject ActivateEffect(int effectId, Transform parent, float liveTime)
    {
        return ActivateEffect(effectId, parent, Vector3.zero, Quaternion.identity, liveTime);
    }

    /// <summary>
    /// Reuses the first inactive pooled effect with this id, or else creates one under parent and
    /// adds it to effectList. The chosen object is then moved under parent when one is given,
    /// placed at localPos and localRot, and activated. Its lifeTime is set to liveTime, which
    /// overrides the config value.
    /// </summary>
    public GameObject ActivateEffect(int effectId, Transform parent, Vector3 localPos, Quaternion localRot, float liveTime)
    {
        GameObject result = null;
        List<DestroySelf> invalibleObjs = new List<DestroySelf>(effectList);
        foreach (DestroySelf de in effectList)
        {
            if (de == null)
            {
                invalibleObjs.Remove(de);

            }
            else
            {
                if (!de.gameObject.activeSelf)
                {
                    if (de.id == effectId)
                    {
                        result = de.gameObject;
                        break;
                    }
                }
            }
        }

        if (result == null)
        {
            DestroySelf de = CreateEffect(effectId, parent);
            effectList.Add(de);
            result = de.gameObject;
        }
        // A null parent leaves a reused effect under its current parent.
        if (parent != null)
        {
            result.transform.parent = parent;
        }

        result.transform.localPosition = localPos;
        result.transform.localRotation = localRot;
        result.GetComponent<DestroySelf>().lifeTime = liveTime;
        result.SetActive(true);
        return result;
    }

    /// <summary>
    /// Deactivates the first active pooled effect whose transform is target; a target that isn't in
    /// the pool leaves everything unchanged.
    /// </summary>
    public void DeActivateEffect(Transform target)
    {
        foreach(DestroySelf destroySelf in effectList)
        {
            if (destroySelf == null)
            {
                // The break right after Remove ends the foreach, which would otherwise fail on the
                // changed list. Only one destroyed entry is dropped per call, and the search for
                // target stops there.
                effectList.Remove(destroySelf);
                break;
            }
            else 
            {
                if (destroySelf.gameObject.activeSelf)
                {
                    if (target == destroySelf.transform)
                    {
                        destroySelf.gameObject.SetActive(false);
                        break;
                    }
                }
            }
        }
    }
}
