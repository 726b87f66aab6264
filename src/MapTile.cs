/*
 * Sets up one map tile and fills its spawn points with items. setMyActive enables the tile and,
 * when isCreateItems is CreateItems, starts a chain of coroutines: SpawanInspector finds the spawn
 * points, ReadyCreateItem picks the item rows, and CreateItem hands each item to PlayerSession's
 * itemController. In activity 0 the rows come from setItemTypeList and hold type ids that become
 * random items. In any other activity the rows come from config by tileItemId and hold item ids.
 * OnEnable and setHolesIsTrigger switch the hole colliders between trigger and solid depending on
 * the hero's skills, and RandomSpawnItem spawns a separate set of random items.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
public enum TileTypeEnum
{
    None,
    Left,
    Right,
    Line,
    LineAndSpin,
    Narrow,
    Ramp,
    ForkRoad,
    Spiral,
    Bridge,
}

public class MapTile : MonoBehaviour
{

    public GoldCoinRoot goldCoinRoot;

    public int id;
    public TileTypeEnum tileType = TileTypeEnum.Line;

    /// <summary>
    /// Controls whether setMyActive starts item spawning. Spawning runs only when this is
    /// CreateItems.
    /// </summary>
    public BossWarEnum isCreateItems = BossWarEnum.CreateItems;

    public int sceneId = 1;

    public int difficult;

    public Transform endPointCenter;
    public Transform spawnParent;

    public Transform[] spawnPoints;
    public BoxCollider[] holes;
    public BossWarEnum bossWar;

    public int bossId;
    public int subId;
    /// <summary>
    /// In any activity other than 0, ReadyCreateItem uses this id to look up the tile's item layout
    /// in config.
    /// </summary>
    public int tileItemId;
    public int tileAndItemId;
    public int distance; //距离列车的距离(单位为块）
    
    TileSortTypeEnum tileSortType = TileSortTypeEnum.TypeA;
    public int mapTileDiffcult = 1;

    public List<int> itemList;//组成当前Tile的所有物品id集
    List<TileItemModel> tileItemList;//组成当前Tile的所有物品类型集

    bool isCreateBossPrize;
    bool isFirstFive; //用户不能从第一个上来
    /// <summary>
    /// One row per spawn point, each row holding type ids. It is read only when NowActivityId is 0,
    /// so it must be set before setMyActive in that mode.
    /// </summary>
    List<int>[] itemTypeList;//装载物品类型集合

    float heroSpeed = 12;
    [HideInInspector]
    public bool isChangeScene=false;

    /// <summary>
    /// While the paper airplane or woNiu skill is active, the holes become solid colliders.
    /// Otherwise they stay triggers.
    /// </summary>
    void OnEnable()
    {
        if (PlayerSession.getInstance().heroController.paperAirplaneSkillStatus == SkillStatus.SkillActive
            || PlayerSession.getInstance().heroController.woNiuStatus == SkillStatus.SkillActive)
        {
            setHolesIsTrigger(false);
        }
        else 
        {
            setHolesIsTrigger(true);
        }
    }

    public void setIsFirstFive(bool flag)
    {
        isFirstFive = flag;
    }

    /// <summary>
    /// 为了精确记录地图块的每一个物品存放位置
    /// </summary>
    /// <param name="tileItemId"></param>
    public void setTileItemId(int tileItemId)
    {
        this.tileItemId = tileItemId;
    }
    /// <summary>
    /// 返回tile中物品简称ID
    /// </summary>
    /// <returns></returns>
    public int getTileItemId()
    {
        return tileItemId;
    }

    public int getDistance()
    {
        return distance;
    }

    public void setDistance(int distances)
    {
        distance = distances;
    }

    public void setBossWarPrize()
    {
        isCreateBossPrize = true;
    }

    public bool getBossWarPrize()
    {
        return isCreateBossPrize;
    }

    /// <summary>
    /// Clears the boss-war state on every disable, so an enabled tile has no boss war until
    /// setBossWar is called again.
    /// </summary>
    void OnDisable()
    {
        bossWar = BossWarEnum.NoBossWar;
    }


    public void setHeroSpeed(float speed)
    {
        heroSpeed = speed;
    }

    public float getHeroSpeed()
    {
        return heroSpeed;
    }

    public void setMapTileDiffcult(int mapTileDiffcult)
    {
        this.mapTileDiffcult = mapTileDiffcult;
    }

    public int getMapTileDiffcult()
    {
        return mapTileDiffcult;
    }

    public void setBossWar(BossWarEnum bossWar)
    {
        this.bossWar = bossWar;
    }

    public BossWarEnum getBossWar()
    {
        return bossWar;
    }

    public void setIsCreateItem(BossWarEnum bossWar)
    {
        this.isCreateItems = bossWar;
    }

    public BossWarEnum getIsCreateItem()
    {
        return this.isCreateItems;
    }

    public int getBossWarId()
    {
        return bossId;
    }


    public void setBossId(int bossId)
    {
        this.bossId = bossId;
    }


    public int getSceneId()
    {
        return sceneId;
    }
    

    public void setSceneId(int sceneId)
    {
        this.sceneId = sceneId;
    }

    public int getId()
    {
        return id;
    }

    public void setId(int id)
    {
        this.id = id;
    }

 

    public int getSubId()
    {
        return subId;
    }

    public void setSubId(int subId)
    {
        this.subId = subId;
    }

    public int getDifficult()
    {
        return difficult;
    }

    public void setDifficult(int difficult)
    {
        this.difficult = difficult;
    }

    public TileTypeEnum getTileType()
    {
        return tileType;
    }

    public void setTileType(TileTypeEnum tileType)
    {
        this.tileType = tileType;
    }

    public void setTileSortType(TileSortTypeEnum tst)
    {
        tileSortType = tst;
    }

    public TileSortTypeEnum getTileSortType()
    {
        return tileSortType;
    }

    /// <summary>
    /// Applies the same trigger flag to every collider in holes, so holes must be assigned.
    /// </summary>
    public void setHolesIsTrigger(bool active)
    {
        for (int i = 0; i < holes.Length; i++)
        {
            holes[i].isTrigger = active;
        }
    }

    /// <summary>
    /// 为了衡量3次障碍物后的物品替换
    /// </summary>
    /// <param name="outItemTypeList"></param>
    public void setItemTypeList(List<int>[] outItemTypeList)
    {
        itemTypeList = outItemTypeList;
    }

    public void setMyActive(bool active)
    {

        // The object is activated before StartCoroutine, because Unity can only start coroutines
        // on an active GameObject.
        gameObject.SetActive(active);
        if (isCreateItems == BossWarEnum.CreateItems)
        {
            StartCoroutine(SpawanInspector());
        }
    }
    IEnumerator SpawanInspector()
    {
        // Waits one frame. If spawnPoints was left empty, it is filled from the children of
        // spawnParent.
        yield return null;
        if (spawnPoints == null || spawnPoints.Length == 0)
        {
            spawnPoints = GameObjectUtil.GetChildren(spawnParent);
        }
        yield return null;
        // Spawning goes ahead only if at least one spawn point was found.
        if (spawnPoints.Length > 0)
        {
            StartCoroutine(ReadyCreateItem());
        }


    }

    IEnumerator CreateBossPrize()
    {
        yield return null;
        Debug.Log("create boss war prize");
    }

    /// <summary>
    /// 获得组成当前Tile的所有物品
    /// </summary>
    public void GetMyItemList()
    {
        // Loads the item list only on the first call. Later changes to difficult do not reload it.
        if (tileItemList == null)
        {
            tileItemList = ConfigContext.GetInstance().GetTileItemByDifficult(difficult);
        }
    }

    /// <summary>
    /// 创建阳光卡片
    /// </summary>
    public void CreateWingItem()
    {
        Vector3[] spawnPointsLocal = new Vector3[spawnPoints.Length];
        for (int k = 0; k < spawnPoints.Length; k++)
        {
            // Wing items use each spawn point's x and z, but their height is fixed at 11.
            spawnPointsLocal[k] = new Vector3(spawnPoints[k].position.x, 11, spawnPoints[k].position.z);
        }
        List<TileItemModel> wingItemList = ConfigContext.GetInstance().GetWingItemList();
        // Picks one wing layout at random, so the wing list must not be empty. Its rows are read
        // by CreateItem the same way as tile rows.
        int selectId = Random.Range(0, wingItemList.Count);
        List<int>[] itemsid = wingItemList[selectId].getItemsId();
        
        int loopCount = itemsid.Length;
        // The number of rows used is capped at the number of spawn points. For example, 5 rows and
        // 3 points gives loopCount 3, and rows 3 and 4 are dropped. Any mismatch is logged as an
        // error.
        if (loopCount > spawnPoints.Length)
        {
            loopCount = spawnPoints.Length;
            Debug.LogError("loopCount > spawnPoints.Length,TileId=" + id);
        }
        else if(loopCount < spawnPoints.Length)
        {
            Debug.LogError("loopCount < spawnPoints.Length,TileId=" + id);
        }
        // Wing items are tagged with WingSkillId as their parent instead of this tile's id.
        StartCoroutine(CreateItem(itemsid, loopCount, spawnPointsLocal,GameAssetPool.WingSkillId));
    }

    IEnumerator ReadyCreateItem()
    {
        yield return null;
        List<int>[] itemsid;
        // In activity 0 the rows hold type ids. In any other activity they hold item ids from the
        // config layout for tileItemId.
        if (PlayerSession.getInstance().NowActivityId == 0)
        {
            itemsid = itemTypeList;
        }
        else 
        {
            itemsid = ConfigContext.GetInstance().GetTileItemById(tileItemId).getItemsId();

        }
        // Same cap as in CreateWingItem. With 2 rows and 3 points, the third point gets nothing
        // and an error is logged.
        int loopCount = itemsid.Length;
        if (loopCount > spawnPoints.Length)
        {
            loopCount = spawnPoints.Length;
            Debug.LogError("loopCount > spawnPoints.Length,TileId=" + id);
        }
        else if(loopCount < spawnPoints.Length)
        {
            Debug.LogError("loopCount < spawnPoints.Length,TileId=" + id);
        }
        Vector3[] spawnPointsLocal = new Vector3[spawnPoints.Length];
        for (int k = 0; k < spawnPoints.Length; k++)
        {
            spawnPointsLocal[k] = spawnPoints[k].position;
        }
        StartCoroutine(CreateItem(itemsid, loopCount, spawnPointsLocal, id));
		yield return null;
    }


    /// <summary>
    /// 创建物品
    /// </summary>
    /// <param name="itemsid"></param>
    /// <param name="loopCount"></param>
    /// <returns></returns>
    IEnumerator CreateItem(List<int>[] itemsid, int loopCount, Vector3[] spawnPointsLocal, int parentId)
    {
        // Row i is placed at spawn point i. Each row is spawned in its own frame, so a tile with 3
        // rows takes at least 3 frames to fill.
        yield return null;
        
        for (int i = 0; i < loopCount; i++)
        {
            if (itemsid[i] != null)
            {

                for (int j = 0; j < itemsid[i].Count; j++)
                {
                    // An entry of 0 leaves that slot empty, and a null row is logged and skipped.
                    if (itemsid[i][j] != 0)
                    {
                        ItemModel itemModel = null;
                        if (PlayerSession.getInstance().NowActivityId == 0)
                        {
                            itemModel = ConfigContext.GetInstance().GetRandomItemByType(itemsid[i][j]);
                        }
                        else
                        {
                            itemModel = ConfigContext.GetInstance().GetItemById(itemsid[i][j]);
                        }
                        itemModel.setParentId(parentId);//p_item_bigid 物品所在的tile id
                        itemModel.setParentSubId(subId);//p_item_id 物品所在的tile sub id       
                        itemModel.setPosition(spawnPointsLocal[i]);
                        itemModel.setRotation(spawnPoints[i].rotation);
                        // The side of the item comes from the sign of the spawn point's local x:
                        // negative is Left, exactly 0 is Middle, positive is Right.
                        if (spawnPoints[i].localPosition.x < 0)
                        {
                            itemModel.setItemPosition(ItemPositionEnum.Left);
                        }
                        if (spawnPoints[i].localPosition.x == 0)
                        {
                            itemModel.setItemPosition(ItemPositionEnum.Middle);
                        }
                        if (spawnPoints[i].localPosition.x > 0)
                        {
                            itemModel.setItemPosition(ItemPositionEnum.Right);
                        }
                        // Every spawned item id is added to itemList, which keeps growing across
                        // spawns.
                        itemList.Add(itemModel.id);
                        PlayerSession.getInstance().itemController.CreateItemOnSpawn(itemModel);
                    }
                }
            }
            else
            {
                Debug.Log("is null");
            }
            yield return null;
        }
    }

    /// <summary>
    /// Needs at least 4 points. With fewer it does nothing; with more it uses 4 of them.
    /// </summary>
    public void RandomSpawnItem(Transform[] points)
    {
        int COUNT = 4;
        if (points == null || points.Length < COUNT)
        {
            return;
        }

        StartCoroutine(ItemSpawaInspector(points, COUNT));
    }
    IEnumerator ItemSpawaInspector(Transform[] points, int count)
    {
        // Points are drawn from a copy of the array and removed once used, so the 4 points are
        // distinct and one item is spawned per frame.
        List<Transform> list = new List<Transform>(points);

        int index = 0;
        
        var counter = count;
        while (counter>0)
        {
            counter--;
            index = UnityEngine.Random.Range(0, list.Count);
            Transform point = list[index];
            InstantiateItem(point.position,point.rotation);
            list.Remove(point);
            yield return null;
        }
    }

    void InstantiateItem(Vector3 pos,Quaternion rotation)
    {
        List<ItemModel> itemModelList = GameAssetPool.GetInstance().GetItemListByDiffcultId();
        // If the current difficulty has no items, nothing is spawned at that point.
        if (itemModelList.Count > 0)
        {
            int radmoIndex = UnityEngine.Random.Range(0, itemModelList.Count);
            ItemModel itemModel = itemModelList[radmoIndex];
            itemModel.setParentId(id);
            itemModel.setPosition(pos);
            itemModel.setRotation(rotation);
            PlayerSession.getInstance().itemController.CreateItemOnSpawn(itemModel);
        }
    }







}
