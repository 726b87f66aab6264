/*
 * Runs the PlayGame scene without a physics engine: StartRun wires every run object under the
 * menu, loads plain road tiles into the pool and runs frames until the hero moves. The cases then
 * push triggers, touches, keys and skills by hand and check the hero, the HUD, the map and the
 * saved session, covering distance and score, lanes, hits and death, the boss tile, challenge
 * runs, risk levels and the pause pop. Dispose stops the score timer after each case, because it
 * runs on its own thread and would keep ticking into the next one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class RunTests : GameTest, IDisposable
{
    /// <summary>The run's score ticker is a timer thread: it is stopped with the test, even when the run's objects are gone.</summary>
    public void Dispose()
    {
        // Casting to object skips Unity's null check, which reports a destroyed object as null, so
        // the timer is stopped even once the run's objects are gone; the private field is read by
        // reflection.
        if ((object)GamePlay.main != null) ((System.Timers.Timer)typeof(GamePlay).GetField("gameTime", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(GamePlay.main)).Stop();
    }

    /// <summary>
    /// Makes count child GameObjects under parent, named after it plus an index, each with a new T.
    /// </summary>
    static T[] Children<T>(Component parent, int count) where T : Component
    {
        var result = new T[count];
        for (int i = 0; i < count; i++)
        {
            var go = new GameObject(parent.name + i);
            go.transform.parent = parent.transform;
            result[i] = go.AddComponent<T>();
        }
        return result;
    }

    /// <summary>A popup of the scene: wired under its owner and hidden until shown.</summary>
    static GameObject Popup<T>(Component owner, Action<T> set = null) where T : Component
    {
        // The popup is made a child of its owner before the setter runs, so setters that add
        // children build under the popup.
        GameObject go = Wire<T>(typeof(T).Name, p => { p.transform.parent = owner.transform; set?.Invoke(p); }).gameObject;
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// From the menu the PlayGame scene's run objects, then frames until the hero runs. Each road tile the pool loads by
    /// name is a prefab holding MapTile, its end point 40 ahead and its gate; they have no spawn points, so no road items.
    /// </summary>
    static HeroController StartRun(Action atMenu = null)
    {
        StartToMenu();
        atMenu?.Invoke();
        // Each road tile of difficulty 17001 is registered in the pool under its own name so the
        // map controller finds it.
        foreach (TileModel t in ConfigContext.GetInstance().GetTileListByDiffcultId(17001))
            GameAssetPool.GetInstance().AddGameObject(t.getName(), Wire<MapTile>(t.getName(), m =>
            {
                m.endPointCenter = new GameObject("end").transform;
                m.endPointCenter.parent = m.transform;
                // The end point sits 40 ahead of the tile, so each tile is 40 long and the next
                // one is laid there.
                m.endPointCenter.localPosition = new Vector3(0, 0, 40);
                var door = new GameObject("door");
                door.transform.parent = m.transform;
                // The gate points back to its tile, which is how a gate that is passed knows which
                // tile's length to add.
                door.AddComponent<TriggerDoorCenter>().mapTile = m;
            }, prefab: true).gameObject);
        Wire<LightMapInit>("LightMap");
        Wire<ItemController>("Items", i => i.itemList = new List<ItemSpawn>());
        Wire<SkillController>("Skills");
        Wire<GoldBoxController>("GoldBox");
        Wire<RiskLevelDataController>("RiskLevelData", r => r.starAnimation = Array.ConvertAll(Children<Transform>(r, 3), s => s.gameObject));
        Wire<PopViewGamePlayControl>("Pops", p =>
        {
            p.revive = Popup<NewRelivePanel>(p);
            p.failure = Popup<ActivityFalurePanel>(p);
            p.riskLevelGameObject = Popup<RiskLevelSuccessPanel>(p, r =>
            {
                r.star_Prize_Icon = Children<UISprite>(r, 3);
                r.star_Prize_Num = Children<UILabel>(r, 3);
                r.masks = Array.ConvertAll(Children<Transform>(r, 3), s => s.gameObject);
                r.isGetIcon = Array.ConvertAll(Children<Transform>(r, 3), s => s.gameObject);
            });
        });
        Wire<GamePlayPanelController>("GamePlayUI", c => c.gamePlayPrefab = Wire<GamePlayPanel>("GamePlayPanel", p =>
        {
            p.hpSprites = Children<UISprite>(p, 3);
            p.countDown = Popup<CountDown>(p).GetComponent<CountDown>();
            p.flashStarAndWing = Wire<FlashStarAndWing>("flash");
            p.flashStarAndWing.transform.parent = p.transform;
        }, prefab: true).gameObject);
        var camera = Wire<CameraController>("Main Camera", c =>
        {
            c.tag = "MainCamera";
            c.levelCamera = c.gameObject.AddComponent<Camera>();
            c.smoothScript = c.gameObject.AddComponent<SmoothFollow>();
        });
        // cameraPoint is read after wiring, so it comes from the CameraController itself rather
        // than from the setter.
        camera.smoothScript.target = camera.cameraPoint.transform;
        HeroController hero = Wire<HeroController>("Hero", h =>
        {
            h.tag = HeroController.HERO;
            h.gameObject.AddComponent<CharacterController>();
            h.gameObject.AddComponent<HeroMoveController>();
            h.heroNode = new GameObject("HeroNode").transform;
            h.heroNode.parent = h.transform;
            h.heroNode.gameObject.AddComponent<Animator>();
            h.heroInfo = h.heroNode.gameObject.AddComponent<HeroInfo>();
        });
        camera.smoothScript.hero = hero.transform;
        Wire<MapController>("GamePlay", m =>
        {
            m.tileList = new List<MapTile>();
            GamePlay play = m.gameObject.AddComponent<GamePlay>();
            play.hero = hero.gameObject;
            play.MainGameraGameObjecet = camera.transform;
        });
        // Waits at most 600 frames for the hero to start moving; the assert after it fails the
        // case if it never does.
        for (int i = 0; i < 60 * 10 && !PlayerSession.getInstance().heroMoveController.isStartMove; i++) Frames(1);
        Assert.True(PlayerSession.getInstance().heroMoveController.isStartMove);
        return hero;
    }

    static GamePlayPanel Hud()
    {
        return GamePlayPanelController.getInstance().GetGameObject(GamePlayPanelController.GamePlayUIPanelEnum.GamePlayPanel).GetComponent<GamePlayPanel>();
    }

    [Fact]
    public void TheRunningHeroFindsTilesLaidAheadAndEachGatePassedAddsItsTileToTheDistanceWhileTheScoreTicks()
    {
        PlayerSession.getInstance().SaveFirstPlayGame(); // a player who has played before: no guide tile
        DailyQusetModel oneRun = new DailyQusetModel { Id = 3, Progress = 1040 }; // "一局内奔跑2000米", 1040 m into an earlier run
        HeroController hero = StartRun(() =>
        {
            PlayerSession.getInstance().SaveDailyQuestToLocalData(new List<DailyQusetModel> { oneRun });
            DailyQuestController.GetInstance().InitDailyQuestList();
        });
        // Starting a run resets the one-run quest's progress from 1040 to 0.
        Assert.Equal(0, oneRun.Progress);
        Collider body = hero.GetComponent<CharacterController>();
        HeroMoveController move = PlayerSession.getInstance().heroMoveController;
        float speed = move.getMoveSpeed();
        hero.ReleaseSkill(GameAssetPool.ColckWorkSkillId);
        Frames(1);
        // The clockwork skill halves the move speed after one frame.
        Assert.Equal(speed / 2, move.getMoveSpeed());
        // A gold coin of a coin group, touched: its score is counted and it leaves the road.
        Wire<TiaoZi>("TiaoZi");
        GoldCoinRoot coin = Wire<GoldCoinRoot>("coin", c => c.tiaoZiType = TiaoZiType.jinBi);
        coin.SendMessage("OnTriggerEnter", body);
        float score = PlayerSession.getInstance().GetBiaoXianFen();
        // A touched coin adds at least 50 to the score.
        Assert.True(score >= 50);
        Assert.False(coin.gameObject.activeSelf);
        // At most 1200 frames; the loop ends once the hero is 125 ahead.
        for (int i = 0; i < 60 * 20 && hero.transform.position.z < 125f; i++)
        {
            Frames(1);
            // No physics: the hero enters each gate it has reached.
            foreach (TriggerDoorCenter door in Object.FindObjectsOfType(typeof(TriggerDoorCenter)))
                if (door.transform.position.z < hero.transform.position.z) door.SendMessage("OnTriggerEnter", body);
        }
        Frames(5);
        Assert.True(hero.transform.position.z >= 125f);
        List<MapTile> tiles = PlayerSession.getInstance().mapController.tileList;
        // The map keeps tiles laid more than 200 ahead of the hero.
        Assert.True(tiles[tiles.Count - 1].transform.position.z > hero.transform.position.z + 200f);
        // Each tile is 40 long, so the distance of 120 is three tiles, and the HUD shows the same
        // number.
        Assert.Equal(120, PlayerSession.getInstance().PlayDistance);
        Assert.Equal("120", Hud().distanceLabel.text);
        // The score ticks on a timer thread, so real time must pass; frames alone would not move
        // it.
        System.Threading.Thread.Sleep(350);
        Assert.True(PlayerSession.getInstance().GetPlayScore() > 0);

        // Double stars, then the settlement: the coin's stars, doubled, with the double mark.
        hero.ReleaseSkill(GameAssetPool.DoubleGoldCoinSkillId);
        Frames(1);
        int stars = PlayerSession.getInstance().GetItemModelById(3012).getCount();
        float addition = ConfigContext.GetInstance().GetHeroLvByLv(PlayerSession.getInstance().GetHeroModelById(PlayerSession.getInstance().selectHeroId).Level).GoldCoinAddition;
        N115_Settlement settlement = Wire<N115_Settlement>("Settlement");
        // Settlement stars are the score times one plus the level bonus, times 0.075, rounded and
        // doubled; a score of 50 with no bonus gives 3.75, rounded to 4, so 8 stars.
        Assert.Equal(stars + 2 * Convert.ToInt32(score * (1 + addition) * 0.075f), PlayerSession.getInstance().GetItemModelById(3012).getCount());
        Assert.True(settlement.doubleStarIcon.activeSelf);
    }

    [Fact]
    public void ASwipeToTheRightMovesTheRunningHeroIntoTheRightLane()
    {
        PlayerSession.getInstance().SaveFirstPlayGame();
        HeroController hero = StartRun();
        // A touch that starts at x 400 and moves to x 600 is a swipe to the right.
        Input.SetTouches(new Touch { position = new Vector2(400, 300), phase = TouchPhase.Began });
        Frames(1);
        Input.SetTouches(new Touch { position = new Vector2(600, 300), phase = TouchPhase.Moved });
        Frames(30);
        Assert.Equal(HeroOnRoadPosition.Right, PlayerSession.getInstance().heroMoveController.getHeroOnRoadPosition());
        // The right lane lies at x 1.65.
        Assert.Equal(1.65f, hero.transform.position.x, 3);
    }

    [Fact]
    public void EachObstacleHitCostsAHeartAndTheLastOneEndsTheRunWithTheRevivePopup()
    {
        PlayerSession.getInstance().SaveFirstPlayGame();
        HeroController hero = StartRun();
        // The wolf chasing the hero calls out at a stumble; it is sent away after the first.
        HTLController wolf = Wire<HTLController>("HTL", h => { h.gameObject.AddComponent<Animator>(); h.gameObject.AddComponent<CharacterController>(); });
        Frames(1);
        void Hit()
        {
            var box = new GameObject("box").AddComponent<SingleObstructTrigger>();
            new GameObject("model").transform.parent = box.transform;
            box.SendMessage("OnTriggerEnter", hero.GetComponent<CharacterController>());
        }
        Hit();
        // The first hit plays one sound through the wolf; it is then destroyed so later hits have
        // no wolf.
        Assert.True(MusicManager.GetInstance().myAudioSourceGameObjectList.Single().activeSelf);
        Object.Destroy(wolf.gameObject);
        Frames(1);
        hero.ReleaseSkill(GameAssetPool.CakeSkillId);
        // The cake skill brings the hero back to full hearts, so the loop counts down from fullHp.
        Assert.Equal(hero.fullHp, hero.nowHp);
        for (int hp = hero.nowHp; hp > 0; hp--)
        {
            Hit();
            Assert.Equal(hp - 1, hero.nowHp);
            // Each hit removes one heart and hides one HUD sprite, so the active sprites always
            // equal nowHp.
            Assert.Equal(hp - 1, Array.FindAll(Hud().hpSprites, s => s.gameObject.activeSelf).Length);
        }
        Assert.Equal(HeroLiveStatus.Dead, hero.heroLiveStatus);
        Assert.Equal(GameStatusEnum.GameOver, GamePlay.main.gameStatus);
        float z = hero.transform.position.z;
        Frames(180);
        // After the last heart the run is over and the hero stays at the same z for 180 frames
        // while the revive popup opens.
        Assert.Equal(z, hero.transform.position.z);
        Assert.True(PopViewGamePlayControl.getInstance().revive.activeSelf);
    }

    [Fact]
    public void InAnEndlessRunTheBossComesOnTheLastTileOfAChainOnceASpeedRowsOddsSaySo()
    {
        PlayerSession.getInstance().SaveFirstPlayGame();
        StartRun();
        MapController map = PlayerSession.getInstance().mapController;
        TileSpeedModel row = ConfigContext.GetInstance().GetTileSpeedByTilesCount(map.easyTileCount);
        // Rate 10 makes the boss certain from the first chain on this row; finally puts back 3,
        // because the row is shared config read by later cases.
        row.setRateId(10); // certain, from the first chain that starts on this row
        try
        {
            // At most 200 new tiles are laid while waiting for the last one to be a boss tile.
            for (int i = 0; i < 200 && map.tileList[map.tileList.Count - 1].getBossWar() != BossWarEnum.BossWar; i++) map.UpdateNewTile();
        }
        finally { row.setRateId(3); }
        Assert.Equal(BossWarEnum.BossWar, map.tileList[map.tileList.Count - 1].getBossWar());
        // The boss comes only after the easy tiles, so the tile count is above easyTileCount.
        Assert.True(map.GetTileCount() > map.easyTileCount);
    }

    /// <summary>From the menu's challenges pop: the activity card shows its plays left and its start loads the run.</summary>
    static void Challenge(int playsLeft)
    {
        ActivityPopupPanel pop = Wire<ActivityPopupPanel>("activities", p =>
        {
            p.activityParent = Child<UIGrid>(p, "grid").transform;
            p.activityPrefab = Wire<Activity>("card", prefab: true).gameObject;
        });
        Frames(3);
        Activity card = pop.activityParent.GetComponentInChildren<Activity>();
        Assert.Equal(playsLeft.ToString(), card.leftPlayTimesLabel.text);
        card.startActivity.SendMessage("OnClick");
        // At most 60 frames for the start button to load the loading scene.
        for (int i = 0; i < 60 && Application.loadedLevelName != "LoadScenePro"; i++) Frames(1);
    }

    [Fact]
    public void AChallengeRunPutsItsWordsOnTheRoadAndWhenAllAreEatenItsEndPaysThePrizeAndStarsWhileDyingPaysOnlyTheStars()
    {
        PlayerSession session = PlayerSession.getInstance();
        session.SaveFirstPlayGame();
        session.SaveNowHeroSelectClothesId(HeroBasicId.XYY, 95001); // as the menu's hero carousel dresses the hero
        int Stars() => PlayerSession.getInstance().GetItemModelById(3012).getCount();
        HeroController hero = StartRun(() => Challenge(3));
        PopViewGamePlayControl pops = PopViewGamePlayControl.getInstance();
        // The victory pop is hidden here so the assert after the end point proves it was opened by
        // the run's end.
        pops.victory.SetActive(false);
        Collider body = hero.GetComponent<CharacterController>();
        Wire<TiaoZi>("TiaoZi");
        Wire<GoldCoinRoot>("coin", c => c.tiaoZiType = TiaoZiType.jinBi).SendMessage("OnTriggerEnter", body); // 50 stars
        CollectionWordsOnGameplay shown = Wire<CollectionWordsOnGameplay>("words", w => w.wordLabels.AddRange(Children<UILabel>(w, 7)));
        int words = session.ChengYuValueList.Count;
        // A spawn shows an uneaten word, but each 7th the set's next word in order, eaten or not.
        for (int i = 0; i < 30 && !session.GetChengYuCollectionStatue(); i++)
        {
            GreetingItem word = Wire<GreetingItem>("word");
            word.setMyActive(true);
            Assert.True(word.gameObject.activeSelf);
            word.SendMessage("OnTriggerEnter", body);
        }
        Assert.True(words >= 4 && session.GetChengYuCollectionStatue());
        // Every word of the set, at least four, ends up shown as a non-empty label.
        Assert.Equal(words, shown.wordLabels.Count(l => l.text != ""));

        int stars = Stars(), gems = PlayerSession.getInstance().GetItemModelById(3011).getCount();
        Wire<SingleObstructTrigger>("end", e => e.obstructType = ObstructType.ZhongDian).SendMessage("OnTriggerEnter", body);
        Frames(60 * 6);
        Assert.True(pops.victory.activeSelf);
        // The end point pays the challenge prize at once: 500 stars and 5 gems.
        Assert.Equal((stars + 500, gems + 5), (Stars(), PlayerSession.getInstance().GetItemModelById(3011).getCount()));
        pops.victoryCloseButton.SendMessage("OnClick");
        Frames(30);
        // Closing the victory pop adds the 50 stars of the coin, so 550 in all.
        Assert.Equal(stars + 550, Stars());

        Engine.Reset();
        NewSession();
        hero = StartRun(() => Challenge(2));
        Wire<TiaoZi>("TiaoZi");
        Wire<GoldCoinRoot>("coin", c => c.tiaoZiType = TiaoZiType.jinBi).SendMessage("OnTriggerEnter", hero.GetComponent<CharacterController>());
        // Damage equal to nowHp ends the second run by death, which opens the failure pop.
        hero.OnHeroMustWithHurt(hero.nowHp);
        Frames(180);
        GameObject failure = PopViewGamePlayControl.getInstance().failure;
        Assert.True(failure.activeSelf);
        failure.GetComponent<ActivityFalurePanel>().homeButton.SendMessage("OnClick");
        Frames(30);
        // Dying pays only the 50 coin stars, so 600 over both runs, and the activity's play count
        // is saved as 2.
        Assert.Equal(stars + 600, Stars());
        Assert.Equal(2, PlayerSession.getInstance().GetActivityModelById(1212).PlayTimes);
    }

    [Fact]
    public void RunningARiskLevelToThreeStarsSavesThemPaysThePrizesAndUnlocksTheNextLevel()
    {
        RiskLevelController.GetInstance().NowRiskLevelId = 21001;
        StartRun();
        int stars = PlayerSession.getInstance().GetItemModelById(3012).getCount();
        GameObject result = PopViewGamePlayControl.getInstance().riskLevelGameObject;
        // Frames of 0.1 seconds, at most 2000 of them, until the result pop opens.
        for (int i = 0; i < 2000 && !result.activeSelf; i++) Frames(1, 0.1f);
        Frames(1);
        RiskLevelSuccessPanel panel = result.GetComponent<RiskLevelSuccessPanel>();
        Assert.True(panel.successGameObject.activeSelf && !panel.failGameObjcet.activeSelf);
        panel.nextLevelButton.SendMessage("OnClick");
        Frames(30);
        Assert.Equal(21002, RiskLevelController.GetInstance().nextRiskLevelId);
        Assert.Equal("LoadScenePro", Application.loadedLevelName);

        NewSession();
        PlayerSession session = PlayerSession.getInstance();
        Assert.Equal(3, session.GetRiskLevelModelById(21001).StarCount);
        Assert.Equal(1, session.GetRiskLevelModelById(21001).IsFinish);
        Assert.Equal(1, session.GetRiskLevelModelById(21002).IsUnlock);
        // Three stars are saved, the level is finished, level 21002 is unlocked and the prizes add
        // 300 stars.
        Assert.Equal(stars + 300, session.GetItemModelById(3012).getCount());
    }

    [Fact]
    public void ARiskLevelPausedByTheBackKeyGoesHomeFromItsPausePopsConfirm()
    {
        RiskLevelController.GetInstance().NowRiskLevelId = 21001;
        StartRun();
        PopViewGamePlayControl pops = PopViewGamePlayControl.getInstance();
        pops.everyDayDuty = Popup<PausePop>(pops, p =>
        {
            p.confirmpanel = Popup<PopConfirmNotice>(p);
            p.panelParent = Child<UIGrid>(p, "grid").transform;
        });
        // The back key pauses the run by setting timeScale to 0.
        Input.PressKey(KeyCode.Escape);
        Frames(1);
        Input.ReleaseKey(KeyCode.Escape);
        Assert.Equal(0f, Time.timeScale);
        PausePop pause = pops.everyDayDuty.GetComponent<PausePop>();
        pause.homeButton.SendMessage("OnClick");
        Frames(1);
        pause.confirmpanel.GetComponent<PopConfirmNotice>().ConfirmButton.SendMessage("OnClick");
        Frames(30);
        // Confirming home sets timeScale back to 1 before the loading scene opens.
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("LoadScenePro", Application.loadedLevelName);
    }

    [Fact]
    public void ARiskLevelReplayedForFewerStarsKeepsTheBestCountAndPaysNoPrizeAgain()
    {
        PlayerSession.getInstance().SaveGetStarCount(21001, 3);
        int stars = PlayerSession.getInstance().GetItemModelById(3012).getCount();
        RiskLevelController level = RiskLevelController.GetInstance();
        level.NowRiskLevelId = 21001;
        level.InitRiskLevel();
        // A value count of 350 gives only one star for level 21001.
        level.SetValueCount(350);
        Assert.Equal(1, level.getFinishStarCount());
        level.SelletFinish();

        NewSession();
        Assert.Equal(3, PlayerSession.getInstance().GetRiskLevelModelById(21001).StarCount);
        // The saved best of three stars is kept and no prize is paid, so the star count does not
        // change.
        Assert.Equal(stars, PlayerSession.getInstance().GetItemModelById(3012).getCount());
    }
}
