/*
 * Builds the endless road as a chain of pooled tiles, each snapped to the end point of the one
 * before, and switches camera, fog, skybox and lightmap to match the current scene. Awake loads
 * the difficulty and registers this instance with PlayerSession, Start has the asset pool create
 * its objects, and RestartSetup clears the road and, after 0.6 s, calls CreateMapTileFinish.
 * CreateMapTileFinish picks a mode (activity, risk level or normal) and a scene, then StartTile
 * lays the first eight tiles, one per frame, and outside activities starts CreateMapTile, which
 * adds a tile each time the hero passes a distance mark. UpdateTile, UpdateNewTile and
 * UpdateRiskLevelTile each build the tile for one mode, and all three keep at most tileCountMax
 * tiles live. They share bossWar, nextId, sceneId and the tile counters, which other code changes
 * through ChangeBossWarType, ChangeForkRoadType and DeleteBossPrize.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Assets.Scripts.Model;

public class MapController : MonoBehaviour
{
    public Transform mapParent;
    public Transform effectParent;
    public Camera camera;
    public Material skyboxMaterial;
    public Material skyboxMaterial_Castle;
    public Material skyboxMaterial_Village;

    /// <summary>
    /// Ordered oldest first; the last entry is the anchor whose endPointCenter places the next
    /// tile, and the builders cap the list at tileCountMax.
    /// </summary>
    public List<MapTile> tileList;
    /// <summary>
    /// Seeded from the current difficulty model's tile count and decremented by UpdateTile for each
    /// tile it places while forkRoadType is not BossWar.
    /// </summary>
    private int tileLoopCount = 0;
    /// <summary>
    /// Both the number of tiles StartTile lays and the cap on live tiles; the ninth tile added
    /// pushes the oldest out.
    /// </summary>
    private int tileCountMax = 8;
    private bool forkFlag = false;
    private ForkRoadModel forkRoadInfo = null;
    private ForkRoadType forkRoadType = ForkRoadType.Tile;
    private bool isUpdate = true;

    private int tileCount = 0;
    private int speedAndBossCount = 0;
    /// <summary>
    /// Counts tiles since the last item sweep; after the sweep it restarts at 1, so with the
    /// default limit of 30 a sweep runs on every 30th tile after the first one.
    /// </summary>
    private int delteItemCount = 0;

    /// <summary>
    /// Set by DeleteBossPrize and consumed by the next configured tile that UpdateTile builds.
    /// </summary>
    private bool isDeleteBossPrizeRoad = false;

    /// <summary>
    /// Hero speed copied from the tile that starts a boss war, then given to every Line filler tile
    /// placed while bossWar stays BossWar.
    /// </summary>
    private float bossWarSpeed = 16f;

    /// <summary>
    /// Scene 1, 2 or 3; chooses the skybox and fog in CastleScene and the start and guide tile ids
    /// in the builders.
    /// </summary>
    private int sceneId = 1;
    public TileSortTypeEnum tileSortType = TileSortTypeEnum.TypeA;

    public int maxOneTileTypeCount = 32;
    public int maxTileTypeCount = 1;
    public int deleteItemMaxCount = 30;

    /// <summary>
    /// While tileCount is at most this value, new tile chains come from the easy pool.
    /// </summary>
    public int easyTileCount = 40;

    /// <summary>
    /// Characters '1' to '5' from PlayerSession; GetFirstFiveTileType draws and removes one per
    /// call and saves what remains.
    /// </summary>
    private List<char> firstFive = null;
    private bool isFirstFive = false;

    public BossWarEnum bossWar;

    /// <summary>
    /// EncryptedPlayerPrefs key; while it still holds defaultScence3status, RandomSceneId forces
    /// scene 3 and then stores 1.
    /// </summary>
    private string firstScence3id = "firstScene3";

    private bool isGuide = false;

    private int defaultScence3status = 0;
    /// <summary>
    /// Id of the next TileAndItemModel in the current chain; 0 means no chain is in progress, which
    /// also gates the boss tile and the start of a scene change.
    /// </summary>
    private int nextId = 0;
    private int nowBossId = 0;
    private bool isChangeScene = false;
    private int transformSceneCount = 0;
    /// <summary>
    /// Number of tiles in one scene-change sequence, counted by transformSceneCount.
    /// </summary>
    public int transformSceneMaxCount = 10;

    /// <summary>
    /// Boss of the current risk level; while nonzero, a chain tile built by UpdateRiskLevelTile
    /// becomes a boss tile, and ChangeBossWarType(Default) clears it.
    /// </summary>
    private int riskLevelBossId = 0;

    /// <summary>
    /// Kept so RestartSetup can stop the streaming loop before StartTile starts a new one.
    /// </summary>
    private Coroutine createMapTileRoutine = null;

    /// <summary>
    /// Scene 3 gets a far clip of 300 with exponential fog from 300 to 350 and the castle skybox;
    /// other scenes get a far clip of 160 with exponential-squared fog from 50 to 80, and scene 1
    /// uses the village skybox.
    /// </summary>
    private void CastleScene ()
    {
        if (sceneId == 3) {
            camera.farClipPlane = 300f;
            RenderSettings.fogStartDistance = 300f;
            RenderSettings.fogEndDistance = 350f;
            RenderSettings.fogMode = FogMode.Exponential;

            RenderSettings.skybox = skyboxMaterial_Castle;
        } else {
            camera.farClipPlane = 160f;
            RenderSettings.fogStartDistance = 50f;
            RenderSettings.fogEndDistance = 80f;
            RenderSettings.fogMode = FogMode.ExponentialSquared;

            if (sceneId == 1) {
                RenderSettings.skybox = skyboxMaterial_Village;
            } else {
                RenderSettings.skybox = skyboxMaterial;
            }
        }
    }

    /// <summary>
    /// GetDiffcultArrayByGameRule runs before GetCurrentDiffcultModel so the tile count comes from
    /// the current rule set; registering on PlayerSession lets other controllers reach this
    /// instance.
    /// </summary>
    void Awake ()
    {
        GameAssetPool.GetInstance().GetDiffcultArrayByGameRule();
        tileLoopCount = GameAssetPool.GetInstance().GetCurrentDiffcultModel().getTilesCount();
        PlayerSession.getInstance().mapController = this;

        firstFive = PlayerSession.getInstance().GetFirstFive();
    }

    public int GetTileCount ()
    {
        return tileCount;
    }

    public int GetSpeedAndBossCount ()
    {
        return speedAndBossCount;
    }

    public int getNowSceneId ()
    {
        return sceneId;
    }

    // Start is called before the first frame update
    void Start()
    {
        GameAssetPool.GetInstance().CreateGameAsset(mapParent, effectParent);
    }

    /// <summary>
    /// Stops the streaming loop first so it cannot add tiles while the list is cleared. Old tiles
    /// are retired a frame later by DelayDestroy, but the list is emptied now, so the next builder
    /// sees Count 0 and lays a start tile. Only the tiles, difficulty, tileLoopCount and forkFlag
    /// are reset; scene, counters and chain state carry into CreateMapTileFinish.
    /// </summary>
    public void RestartSetup()
    {
        if (createMapTileRoutine != null) {
            StopCoroutine(createMapTileRoutine);
            createMapTileRoutine = null;
        }
        for (int i = 0; i < tileList.Count; i++) {
            StartCoroutine(DelayDestroy(tileList[i]));
        }
        GameAssetPool.GetInstance().ResetDiffcult();
        tileList.Clear();
        tileLoopCount = GameAssetPool.GetInstance().GetCurrentDiffcultModel().getTilesCount();
        forkFlag = false;
        Invoke("CreateMapTileFinish", 0.6f);
    }

    /// <summary>
    /// Mode priority is activity, then risk level, then a random normal scene. In a risk level the
    /// scene comes from the level's first chain model and the boss id from the level model;
    /// CastleScene then applies the visuals before the first tiles are laid.
    /// </summary>
    public void CreateMapTileFinish()
    {
        if (PlayerSession.getInstance().NowActivityId != 0) {
            ActivityController.GetInstance().Start();
            tileCount = PlayerSession.getInstance().MapTileCount;
        } else if (RiskLevelController.GetInstance().NowRiskLevelId != 0) {
            RiskLevelController.GetInstance().InitRiskLevel();
            nextId = RiskLevelController.GetInstance().nowTileAndItemId;
            TileAndItemModel riskTileItemModel = ConfigContext.GetInstance().GetRiskLevelTileAndItemModelById(nextId);
            sceneId = riskTileItemModel.getSceneId();
            riskLevelBossId = RiskLevelController.GetInstance().GetRiskLevelModel().getBossId();
        } else {
            RandomSceneId();
        }
        CastleScene();
        StartCoroutine(StartTile());
    }

    /// <summary>
    /// The first call ever forces scene 3. Later calls draw 0 to 99: 0 to 33 gives scene 1, 34 to
    /// 66 scene 2, 67 to 99 scene 3, so a draw of 50 gives scene 2. The lightmap follows the chosen
    /// scene.
    /// </summary>
    private void RandomSceneId ()
    {
        int scence3firstStatus = EncryptedPlayerPrefs.GetInt(firstScence3id, defaultScence3status);
        if (scence3firstStatus == defaultScence3status) {
            sceneId = 3;
            EncryptedPlayerPrefs.SetInt(firstScence3id, 1);
        } else {
            int scene = Random.Range(0, 100);
            sceneId = scene >= 50 ? 1 : 2;
            if (scene <= 33) {
                sceneId = 1;
            }else if (scene > 66) {
                sceneId = 3;
            }else {
                sceneId = 2;
            }
        }
        LightMapInit.getInstance().ChangeLightMap(sceneId);
    }

    /// <summary>
    /// The first call sees an empty list, so each builder lays its start tile, and the remaining
    /// seven follow one per frame. The hero is initialized only after the initial road exists, and
    /// in activity mode no streaming loop is started here.
    /// </summary>
    IEnumerator StartTile()
    {
        for (int i = 0; i < tileCountMax; i++) {
            if (PlayerSession.getInstance().NowActivityId == 0) {
                if (RiskLevelController.GetInstance().NowRiskLevelId != 0) {
                    UpdateRiskLevelTile();
                } else {
                    UpdateNewTile();
                }
            } else {
                UpdateTile(RoadDirectionTypeEnum.Default);
            }
            yield return null;
        }
        PlayerSession.getInstance().heroController.InitHero();
        if (PlayerSession.getInstance().NowActivityId == 0) {
            createMapTileRoutine = StartCoroutine(CreateMapTile());
        }
    }

    /// <summary>
    /// With roadDistance 40, the first new tile comes when the hero's z passes 50, the next at 90,
    /// then every 40 units. Once the guide tile has been placed, mapNum jumps from 2 to 6, so the
    /// next mark is 250. At most one tile is added per frame, even if the hero passes several
    /// marks.
    /// </summary>
    IEnumerator CreateMapTile()
    {
        int mapNum = 1;
        int roadDistance = 40;
        while (true) {
            if (isGuide && mapNum == 2) {
                mapNum = 6;
                isGuide = false;
            }
            if (PlayerSession.getInstance().heroController.transform.position.z > (roadDistance * mapNum) + 10) {
                mapNum ++;
                if (RiskLevelController.GetInstance().NowRiskLevelId != 0) {
                    UpdateRiskLevelTile();
                } else {
                    UpdateNewTile();
                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// With the default maxTileTypeCount of 1 only TypeA can be picked; draws above 4 leave
    /// tileSortType unchanged.
    /// </summary>
    void RandomTileType ()
    {
        isFirstFive = false;
        int randomType = Random.Range(0, maxTileTypeCount);
        switch (randomType) {
            case 0:
                tileSortType = TileSortTypeEnum.TypeA;
                break;
            case 1:
                tileSortType = TileSortTypeEnum.TypeB;
                break;
            case 2:
                tileSortType = TileSortTypeEnum.TypeC;
                break;
            case 3:
                tileSortType = TileSortTypeEnum.TypeD;
                break;
            case 4:
                tileSortType = TileSortTypeEnum.TypeE;
                break;
        }
    }

    /// <summary>
    /// A character other than '1' to '5' leaves tileSortType unchanged but is still removed; Remove
    /// takes its first occurrence, and saving the rest makes the pick persist across sessions. A
    /// null or empty list changes nothing.
    /// </summary>
    private void GetFirstFiveTileType ()
    {
        if (firstFive != null && firstFive.Count != 0) {
            isFirstFive = true;
            char recordId = firstFive[Random.Range(0, firstFive.Count)];
            switch (recordId) {
                case '1':
                    tileSortType = TileSortTypeEnum.TypeFirst5A;
                    break;
                case '2':
                    tileSortType = TileSortTypeEnum.TypeFirst5B;
                    break;
                case '3':
                    tileSortType = TileSortTypeEnum.TypeFirst5C;
                    break;
                case '4':
                    tileSortType = TileSortTypeEnum.TypeFirst5D;
                    break;
                case '5':
                    tileSortType = TileSortTypeEnum.TypeFirst5E;
                    break;
            }
            firstFive.Remove(recordId);
            PlayerSession.getInstance().SaveFirstFive(firstFive);
        }
    }

    /// <summary>
    /// Activity builder: tile ids, speeds, items and bosses come from the activity tile sort
    /// config, looked up by tileCount. The first tile also sets the scene and lightmap. During a
    /// boss war a random Line tile of the current scene is used at bossWarSpeed with no items, and
    /// the counters do not advance.
    /// </summary>
    public void UpdateTile(RoadDirectionTypeEnum roadDirectionType)
    {
        MapTile newTile;
        Vector3 newTilePosition = Vector3.zero;
        Quaternion newTileRotation = Quaternion.identity;

        if (tileList.Count == 0) {
            TileSortModel tileStortModel = null;
            if (PlayerSession.getInstance().NowActivityId != 0) {
                tileStortModel = ConfigContext.GetInstance().GetActivityTileSortByTilesCount(tileCount);
            }
            newTile = GameAssetPool.GetInstance().GetTileById(tileStortModel.getTileId(), tileList);
            sceneId = newTile.getSceneId();
            LightMapInit.getInstance().ChangeLightMap(sceneId);
        } else {
            if (bossWar == BossWarEnum.BossWar) {
                newTile = GameAssetPool.GetInstance().GetRandomTileBySceneType(tileList, TileTypeEnum.Line, sceneId);
                sceneId = newTile.getSceneId();
                newTile.setHeroSpeed(bossWarSpeed);
                newTile.setIsCreateItem(BossWarEnum.NoCreateItems);
            } else {
                // The counters advance only for configured tiles, so the config lookup by
                // tileCount skips boss filler tiles.
                tileCount ++;
                speedAndBossCount ++;
                delteItemCount ++;
                PlayerSession.getInstance().MapTileCount ++;
                TileSortModel tileStortModel = null;
                if (PlayerSession.getInstance().NowActivityId != 0) {
                    tileStortModel = ConfigContext.GetInstance().GetActivityTileSortByTilesCount(tileCount);
                }
                newTile = GameAssetPool.GetInstance().GetTileById(tileStortModel.getTiles(), tileList);
                // The prize flag applies to exactly one tile and is cleared at once.
                if (isDeleteBossPrizeRoad) {
                    newTile.setBossWarPrize();
                    isDeleteBossPrizeRoad = false;
                }
                // A fork tile draws a random fork layout, which ForkRoadLogic reads when the
                // player picks a direction.
                if (newTile.getTileType() == TileTypeEnum.ForkRoad) {
                    forkRoadInfo = ConfigContext.GetInstance().GetRandomForkRoad();
                    forkFlag = true;
                }
                if (PlayerSession.getInstance().NowActivityId != 0) {
                    newTile.setHeroSpeed(tileStortModel.getHeroSpeed());
                    newTile.setTileItemId(tileStortModel.getTileItemId());
                }
                // bossWar is taken from the config for each configured tile; once it is BossWar,
                // later calls take the filler branch until ChangeBossWarType resets it.
                bossWar = tileStortModel.getBossWar();
                newTile.setBossId(tileStortModel.getBossId());
                newTile.setBossWar(bossWar);
                sceneId = newTile.getSceneId();
                newTile.setMapTileDiffcult(tileStortModel.getDiffcult());

                // The boss tile fixes the speed that the filler tiles reuse, shows the warning and
                // spawns no items.
                if (bossWar == BossWarEnum.BossWar) {
                    bossWarSpeed = newTile.getHeroSpeed();
                    GamePlayPanelController.getInstance().ShowBossComing();
                    newTile.setIsCreateItem(BossWarEnum.NoCreateItems);
                } else {
                    newTile.setIsCreateItem(BossWarEnum.CreateItems);
                }
                newTile.setTileSortType(tileStortModel.getTileSortType());
            }
            
            
            // Line, Narrow, Ramp, Spiral, other types, and the Default or Middle fork direction
            // all start the new tile at the previous tile's endPointCenter position and rotation.
            MapTile tmpTile = tileList[tileList.Count - 1];
            switch (tmpTile.getTileType()) {
                case TileTypeEnum.Line:
                    newTilePosition = new Vector3(tmpTile.endPointCenter.position.x, tmpTile.endPointCenter.position.y, tmpTile.endPointCenter.position.z);
                    newTileRotation = tmpTile.endPointCenter.rotation;
                    break;
                case TileTypeEnum.Narrow:
                    newTilePosition = new Vector3(tmpTile.endPointCenter.position.x, tmpTile.endPointCenter.position.y, tmpTile.endPointCenter.position.z);
                    newTileRotation = tmpTile.endPointCenter.rotation;
                    break;
                case TileTypeEnum.Ramp:
                    newTilePosition = new Vector3(tmpTile.endPointCenter.position.x, tmpTile.endPointCenter.position.y, tmpTile.endPointCenter.position.z);
                    newTileRotation = tmpTile.endPointCenter.rotation;
                    break;
                case TileTypeEnum.ForkRoad:
                    switch (roadDirectionType) {
                        case RoadDirectionTypeEnum.Default:
                        case RoadDirectionTypeEnum.Middle:
                            newTilePosition = new Vector3(tmpTile.endPointCenter.position.x, tmpTile.endPointCenter.position.y, tmpTile.endPointCenter.position.z);
                            newTileRotation = tmpTile.endPointCenter.rotation;
                            break;
                        case RoadDirectionTypeEnum.Left:

                            break;
                        case RoadDirectionTypeEnum.Right:

                            break;
                    }
                    break;
                case TileTypeEnum.Spiral:
                    newTilePosition = new Vector3(tmpTile.endPointCenter.position.x, tmpTile.endPointCenter.position.y, tmpTile.endPointCenter.position.z);
                    newTileRotation = tmpTile.endPointCenter.rotation;
                    break;
                default:
                    newTilePosition = new Vector3(tmpTile.endPointCenter.position.x, tmpTile.endPointCenter.position.y, tmpTile.endPointCenter.position.z);
                    newTileRotation = tmpTile.endPointCenter.rotation;
                    break;
            }
        }
        newTile.transform.position = newTilePosition;
        newTile.transform.rotation = newTileRotation;
        newTile.setMyActive(true);
        tileList.Add(newTile);

        // A BossWar fork road does not consume the difficulty's tile budget.
        if (forkRoadType != ForkRoadType.BossWar) {
            tileLoopCount--;
        }

        // Example: adding the ninth tile makes Count 9, so the oldest is dropped from the list and
        // deactivated on the next frame.
        if(tileList.Count > tileCountMax) {
            MapTile deleteTile = tileList[0];
            tileList.RemoveAt(0);
            StartCoroutine(DelayDestroy(deleteTile));
        }
    }

    /// <summary>
    /// Normal-mode builder. An empty list gets the scene's start tile with no items. Later calls
    /// sweep items when due, then choose in priority order: the one-time guide tile, a boss filler
    /// tile, a scene-change tile, or the next tile of a config chain.
    /// </summary>
    public void UpdateNewTile ()
    {
        MapTile newTile;
        Vector3 newTilePosition = Vector3.zero;
        Quaternion newTileRotation = Quaternion.identity;

        if (tileList.Count == 0) {

            // Scenes other than 1, 2 and 3 keep the default MapStartId.
            int MapStartId = GameAssetPool.MapStartId;
            if (sceneId == 1) {
                MapStartId = GameAssetPool.MapStartId;
            }else if (sceneId == 2) {
                MapStartId = GameAssetPool.MapStartIdScene2Id;
            }else if (sceneId == 3) {
                MapStartId = GameAssetPool.MapStartIdScene3Id;
            }
            CastleScene();

            newTile = GameAssetPool.GetInstance().GetTileById(MapStartId, tileList);
            newTile.setIsCreateItem(BossWarEnum.NoCreateItems);
        } else {
            delteItemCount ++;
            if (delteItemCount > deleteItemMaxCount) {
                delteItemCount = 1;
                GameAssetPool.GetInstance().DeleteItems();
            }
            // The guide tile goes in once on a first play; setting isGuide makes CreateMapTile
            // move its next distance mark out to 250.
            if (PlayerSession.getInstance().PlayerInfo.IsFirstPlayGame == 1) {
                int guideMapId = GameAssetPool.MapGuideId;
                if (sceneId == 1) {
                    guideMapId = GameAssetPool.MapGuideId;
                }else if (sceneId == 2) {
                    guideMapId = GameAssetPool.MapCuideScene2Id;
                }else if (sceneId == 3) {
                    guideMapId = GameAssetPool.MapCuideScene3Id;
                }
                newTile = GameAssetPool.GetInstance().GetTileById(guideMapId);
                newTile.setIsCreateItem(BossWarEnum.NoCreateItems);
                PlayerSession.getInstance().SaveFirstPlayGame();
                PlayerSession.getInstance().IsGuide = true;
                isGuide = true;
                DataEyeEvent.GetInstance().GuideEvent(GuideEnum.GameOperateGuide, true);
            } else {
                // Filler tiles appear only after the boss chain has ended (nextId 0), and
                // tileCount does not advance for them.
                if (bossWar == BossWarEnum.BossWar && nextId == 0) {
                    newTile = GameAssetPool.GetInstance().GetRandomTileBySceneType(tileList, TileTypeEnum.Line, sceneId);
                    newTile.setHeroSpeed(bossWarSpeed);
                    newTile.setIsCreateItem(BossWarEnum.NoCreateItems);
                } else if(isChangeScene && nextId == 0) {
                    transformSceneCount ++;
                    TransfromItemModel transModel = null;
                    if (transformSceneCount == 1) {
                        newTile = GameAssetPool.GetInstance().GetTileById(GameAssetPool.ChangeSceneId, tileList);
                        transModel = ConfigContext.GetInstance().GetRandomTransfromItemModelByType(1);
                    }else if(transformSceneCount >= transformSceneMaxCount) {
                        transformSceneCount = 0;
                        isChangeScene = false;
                        bool _isRun = true;
                        int _sceneId = 0;
                        while (_isRun) {
                            _sceneId = Random.Range(1, 4);
                            if (sceneId != _sceneId) {
                                _isRun = false;
                                sceneId = _sceneId;
                            }
                        }
                        transModel = ConfigContext.GetInstance().GetRandomTransfromItemModelByType(2);
                        newTile = GameAssetPool.GetInstance().GetRandomTileBySceneType(tileList, TileTypeEnum.Bridge, sceneId);
                    }else {
                        newTile = GameAssetPool.GetInstance().GetTileById(GameAssetPool.ChangeSceneId, tileList);
                        transModel = ConfigContext.GetInstance().GetRandomTransfromItemModelByType(0);
                    }
                    newTile.setItemTypeList(transModel.getItemTypeList());
                    // Transition tiles take the hero's current move speed instead of a speed table
                    // entry.
                    newTile.setHeroSpeed(PlayerSession.getInstance().heroMoveController.getMoveSpeed());
                } else {
                    // Each TileAndItemModel names its successor through getNextId; a successor of
                    // 0 ends the chain, and the next call starts a new one, from the easy pool
                    // while tileCount is at most easyTileCount. The concrete tile is a random id
                    // of the model's tile type.
                    tileCount ++;
                    if (nextId == 0) {
                        if (tileCount > easyTileCount) {
                            nextId = ConfigContext.GetInstance().GetRandomTileAndItemId(sceneId);
                        } else {
                            nextId = ConfigContext.GetInstance().GetRandomEasyTileAndItemId(sceneId);
                        }
                    }
                    
                    TileAndItemModel tileItemSceneModel = ConfigContext.GetInstance().GetTileAndItemModelById(nextId);
                    nextId = tileItemSceneModel.getNextId();
                    int randomId = ConfigContext.GetInstance().GetRandomTileIdInTileIndexByTileType(tileItemSceneModel.getTileType());

                    newTile = GameAssetPool.GetInstance().GetTileById(randomId, tileList);
                    newTile.tileAndItemId = tileItemSceneModel.getId();
                    newTile.setIsCreateItem(BossWarEnum.CreateItems);
                    newTile.setItemTypeList(tileItemSceneModel.getItemTypeList());

                    // From tile 999 on, every tile uses the fixed top speed and the speed table's
                    // boss and scene-change settings are no longer read.
                    if (tileCount > 998) {
                        newTile.setHeroSpeed(MyParameter.topFloatSpeed);
                    } else {
                        TileSpeedModel tileSpeedModel = ConfigContext.GetInstance().GetTileSpeedByTilesCount(tileCount);
                        newTile.setHeroSpeed(tileSpeedModel.getHeroSpeed());
                        int _bossId = 0;
                        // Scene 3 never takes a boss from the speed table.
                        if (sceneId == 3) {
                            _bossId = 0;
                        }else{
                            _bossId = tileSpeedModel.getBossId();
                        }
                        // The boss decision is made only while bossWar is Default: once a chain, as a
                        // chain that ends without a boss sets it back below, and a fight holds it until
                        // ChangeBossWarType resets it.
                        if (bossWar == BossWarEnum.Default) {
                            bossWar = _bossId == 0 ? BossWarEnum.NoBossWar : BossWarEnum.BossWar;
                            if (_bossId != 0) {
                                nowBossId = _bossId;
                            }
                            newTile.setBossWar(BossWarEnum.NoBossWar);
                            newTile.setIsCreateItem(BossWarEnum.CreateItems);
                        }
                        // The boss is placed only on the last tile of the chain that was running
                        // when the decision was made: in a three-tile chain the decision is taken
                        // on the first tile, and the third carries the boss id, sets bossWarSpeed
                        // and shows the warning.
                        if (bossWar == BossWarEnum.BossWar) {
                            if (nextId == 0) {
                                newTile.setBossId(nowBossId);
                                newTile.setBossWar(bossWar);
                                bossWarSpeed = newTile.getHeroSpeed();
                                GamePlayPanelController.getInstance().ShowBossComing();
                                newTile.setIsCreateItem(BossWarEnum.NoCreateItems);
                            }else {
                                newTile.setBossWar(BossWarEnum.NoBossWar);
                                newTile.setIsCreateItem(BossWarEnum.CreateItems);
                            }
                        } else if (nextId == 0) {
                            bossWar = BossWarEnum.Default;
                        }
                        // The scene-change flag is latched from the speed table only while it is
                        // off, and only the chain's last tile is marked. The sequence starts on
                        // the next call that sees nextId 0, after any boss filler, because the
                        // boss branch is checked first.
                        if (!isChangeScene) {
                            isChangeScene = tileSpeedModel.getIsChangeScene();
                            newTile.isChangeScene = false;
                        }
                        if (isChangeScene) {
                            if (nextId == 0) {
                                newTile.isChangeScene = true;
                            } else {
                                newTile.isChangeScene = false;
                            }
                        }
                    }
                }
                // Applied after every non-guide tile so the visuals follow a scene switched by the
                // scene-change sequence.
                CastleScene();
            }

            MapTile tmpTile = tileList[tileList.Count - 1];
            newTilePosition = new Vector3(tmpTile.endPointCenter.position.x, tmpTile.endPointCenter.position.y, tmpTile.endPointCenter.position.z);
            newTileRotation = tmpTile.endPointCenter.rotation;
        }
        newTile.transform.position = newTilePosition;
        newTile.transform.rotation = newTileRotation;
        newTile.setMyActive(true);
        tileList.Add(newTile);

        if(tileList.Count > tileCountMax) {
            MapTile deleteTile = tileList[0];
            tileList.RemoveAt(0);
            StartCoroutine(DelayDestroy(deleteTile));
        }
    }

    /// <summary>
    /// Risk-level builder. The start tile has variants for scenes 1 and 2; other scenes use
    /// MapStartId. When a chain ends, the next one restarts at the level's first chain id, so the
    /// level repeats. Speed comes from each chain model.
    /// </summary>
    private void UpdateRiskLevelTile ()
    {
        MapTile newTile;
        Vector3 newTilePosition = Vector3.zero;
        Quaternion newTileRotation = Quaternion.identity;

        if (tileList.Count == 0)
        {
            int MapStartId = GameAssetPool.MapStartId;
            if (sceneId == 1)
            {
                MapStartId = GameAssetPool.MapStartId;
            }
            else if (sceneId == 2)
            {
                MapStartId = GameAssetPool.MapStartIdScene2Id;
            }
            newTile = GameAssetPool.GetInstance().GetTileById(MapStartId, tileList);
            newTile.setIsCreateItem(BossWarEnum.NoCreateItems);
            LightMapInit.getInstance().ChangeLightMap(sceneId);
        }
        else
        {
            delteItemCount++;
            if (delteItemCount > deleteItemMaxCount)
            {
                delteItemCount = 1;
                GameAssetPool.GetInstance().DeleteItems();
            }

            if (bossWar == BossWarEnum.BossWar)
            {
                newTile = GameAssetPool.GetInstance().GetRandomTileBySceneType(tileList, TileTypeEnum.Line, sceneId);
                newTile.setHeroSpeed(bossWarSpeed);
                newTile.setIsCreateItem(BossWarEnum.NoCreateItems);
            }
            else
            {
                TileAndItemModel tileItemSceneModel = null;
                if (nextId == 0) {
                    nextId = RiskLevelController.GetInstance().nowTileAndItemId;
                }
                tileItemSceneModel = ConfigContext.GetInstance().GetRiskLevelTileAndItemModelById(nextId);
                nextId = tileItemSceneModel.getNextId();
                int randomId = ConfigContext.GetInstance().GetRandomTileIdInTileIndexByTileType(tileItemSceneModel.getTileType());

                newTile = GameAssetPool.GetInstance().GetTileById(randomId, tileList);
                newTile.setIsCreateItem(BossWarEnum.CreateItems);
                newTile.setItemTypeList(tileItemSceneModel.getItemTypeList());
                newTile.setHeroSpeed(tileItemSceneModel.getSpeed());
                // With a level boss set, the first chain tile after the start tile becomes the
                // boss tile; bossWar then sends later calls to the filler branch until
                // ChangeBossWarType(Default) clears both the war and riskLevelBossId.
                if (riskLevelBossId != 0) {
                    bossWar = BossWarEnum.BossWar;
                    GamePlayPanelController.getInstance().ShowBossComing();
                    bossWarSpeed = newTile.getHeroSpeed();
                    newTile.setIsCreateItem(BossWarEnum.NoCreateItems);
                    newTile.setBossId(riskLevelBossId);
                    newTile.setBossWar(BossWarEnum.BossWar);
                } else {
                    newTile.setIsCreateItem(BossWarEnum.CreateItems);
                }
            }

            MapTile tmpTile = tileList[tileList.Count - 1];
            newTilePosition = new Vector3(tmpTile.endPointCenter.position.x, tmpTile.endPointCenter.position.y, tmpTile.endPointCenter.position.z);
            newTileRotation = tmpTile.endPointCenter.rotation;
        }
        newTile.transform.position = newTilePosition;
        newTile.transform.rotation = newTileRotation;
        newTile.setMyActive(true);
        tileList.Add(newTile);

        if (tileList.Count > tileCountMax)
        {
            MapTile deleteTile = tileList[0];
            tileList.RemoveAt(0);
            StartCoroutine(DelayDestroy(deleteTile));
        }
    }

    /// <summary>
    /// Waits one frame, then removes the tile's items by its sub id and deactivates it for reuse by
    /// the pool. Once the activity is finished, the tile is left active.
    /// </summary>
    IEnumerator DelayDestroy (MapTile tile)
    {
        yield return null;
        if (!PlayerSession.getInstance().IsFinishActivity) {
            PlayerSession.getInstance().itemController.DestroyItemsByMapId(tile.getSubId());
            tile.gameObject.SetActive(false);
        }
    }

    public void ChangeTilesCollider (bool active)
    {
        StartCoroutine(SetTilesCollider(active));
    }

    /// <summary>
    /// Sets hole triggers on one tile per frame; Count is re-read each pass, so tiles added during
    /// the loop are included.
    /// </summary>
    IEnumerator SetTilesCollider(bool active){
		for (int i = 0; i < tileList.Count; i++) {
            tileList[i].setHolesIsTrigger(active);
            yield return null;
        }
	}
    
    /// <summary>
    /// Reads the layout drawn for the last fork tile, so it relies on a fork tile having been built
    /// first; the Default direction leaves forkRoadType unchanged.
    /// </summary>
    private void ForkRoadLogic (RoadDirectionTypeEnum roadDirectionType)
    {
        switch (roadDirectionType) {
            case RoadDirectionTypeEnum.Middle:
                forkRoadType = forkRoadInfo.getMiddleRoadtype();
                break;
            case RoadDirectionTypeEnum.Left:
                forkRoadType = forkRoadInfo.getLeftRoadtype();
                break;
            case RoadDirectionTypeEnum.Right:
                forkRoadType = forkRoadInfo.getRightRoadtype();
                break;
        }
    }

    public void ChangeForkRoadType (ForkRoadType forkRoad)
    {
        forkRoadType = forkRoad;
    }

    /// <summary>
    /// Resetting to Default also clears the risk-level boss, so UpdateRiskLevelTile does not start
    /// another fight.
    /// </summary>
    public void ChangeBossWarType (BossWarEnum bossWarType)
    {
        bossWar = bossWarType;
        if (bossWarType == BossWarEnum.Default) {
            riskLevelBossId = 0;
        }
    }

    /// <summary>
    /// UpdateTile applies this to the next configured tile it builds.
    /// </summary>
    public void DeleteBossPrize ()
    {
        isDeleteBossPrizeRoad = true;
    }
}
