/*
 * Exercises the game's progress rewards end to end: daily quests and their chest, collections,
 * achievements with titles, and the gold box. Each test loads a scene, seeds saved data through
 * PlayerSession, then builds the panels it needs with Wire. It advances frames so the panels can
 * build their rows, then drives clicks with SendMessage as NGUI buttons would. Balances are read
 * back through item 3012, and NewSession checks that claims survive a fresh session.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
    // The Free gold box is the menu's: the game is started to the Menu level first, then given its gold.
    static GoldBoxPanel FreeGoldBox(int gold)
    {
        // The Menu level has to be loaded before the count is adjusted, so the balance set here is
        // the one the panel reads.
        StartToMenu();
        PlayerSession session = PlayerSession.getInstance();
        // The value passed is the wanted gold minus the current count, not the total. For gold
        // 1000 and a current count of 0 it is 1000, and for gold 499 it is 499.
        session.SaveItemCount(3012, gold - session.GetItemModelById(3012).getCount());
        GoldBoxPanel box = Wire<GoldBoxPanel>("goldbox", p =>
        {
            p.openGoldBoxSence = OpenGoldBoxSence.Free;
            p.isInGamePlaySence = false;
            p.goldBoxGameObject = Wire<GoldBoxOpen>("box").gameObject;
            p.prizeListGameObjcet = Wire<GoldBoxPrizeList>("prizes").gameObject;
        });
        // One frame lets the panel's Start run against these fields before the caller opens the
        // box.
        Frames(1);
        return box;
    }

    // A Free box subscribes no click in Start; its button sends OpenGoldBoxHandler to the panel, as an NGUI button message does.
    static void OpenBox(GoldBoxPanel box)
    {
        box.SendMessage("OpenGoldBoxHandler", box.openGoldBoxButton.gameObject);
        // Eighty frames pass before callers read the outcome of the open.
        Frames(80);
    }

    [Fact]
    public void ARunDistanceQuestFinishesAtItsTotalAndItsPrizeIsClaimedOnceFromTheDailyQuestPanel()
    {
        Player.LoadFirstScene();
        PlayerSession session = PlayerSession.getInstance();
        session.SaveDailyQuestToLocalData(new[] { 1, 2, 3 }.Select(id => new DailyQusetModel { Id = id }).ToList());
        DailyQuestController quests = DailyQuestController.GetInstance();
        quests.InitDailyQuestList();
        // Five steps of 500 make 2500, which must not finish the quest. The sixth step, bringing
        // the total to 3000, finishes it.
        for (int i = 0; i < 5; i++) quests.DoDailyQuest(DailyQuestType.AccumulateType, DailyQuestType.AccumulateType_Distance, 500);
        Assert.Equal(0, quests.GetHaveFinishDailyQuestCount());
        quests.DoDailyQuest(DailyQuestType.AccumulateType, DailyQuestType.AccumulateType_Distance, 500);
        Assert.Equal(1, quests.GetHaveFinishDailyQuestCount());

        DailyQuestPanel panel = Wire<DailyQuestPanel>("duty", p =>
        {
            p.panelParent = new GameObject("grid").AddComponent<UIGrid>().transform;
            p.flyParent = new GameObject("fly").AddComponent<UIPanel>().transform;
            p.dailyQuestPrefab = Wire<DailyQuestUI>("quest", q =>
            {
                q.prize_Icon = new[] { new GameObject("icon").AddComponent<UISprite>() };
                q.prize_Count = new[] { new GameObject("count").AddComponent<UILabel>() };
            }, prefab: true).gameObject;
        });
        // Two frames give the panel time to fill its grid from the quest list.
        Frames(2);
        // The first row in the grid holds the finished quest, so its prize is the one claimed.
        DailyQuestUI row = panel.panelParent.GetComponentInChildren<DailyQuestUI>();
        Assert.Equal("奔跑吧小羊", row.dailyQuestName.text);
        Assert.True(row.prize_GameObjcet.activeSelf);
        UISprite fly = row.flyIcon;
        row.prize_Button.SendMessage("OnClick");
        Frames(2);
        // The claim raises item 3012 to 300 within two frames.
        Assert.Equal(300, session.GetItemModelById(3012).getCount());
        // The claimed row is rebuilt at once: its prize's flight leaves nothing on screen and the fly panel clips again.
        Assert.False(fly.gameObject.activeSelf);
        Assert.Equal(UIDrawCall.Clipping.SoftClip, panel.flyParent.GetComponent<UIPanel>().clipping);
        // The row is fetched again because the claim rebuilt it with the next quest.
        row = panel.panelParent.GetComponentInChildren<DailyQuestUI>();
        Assert.Equal("星星收集", row.dailyQuestName.text);
        Assert.False(row.prize_GameObjcet.activeSelf);
        // This 1200 joins the 300 already claimed, which is why the fresh session below expects
        // 1500.
        session.setGoldCoins(1200); // a run's stars, saved as the run is left
        // Resetting the session counts the saved stars toward the star quest, making two finished
        // quests.
        session.ResetSessionData();
        Assert.Equal(2, quests.GetHaveFinishDailyQuestCount());

        // NewSession reloads from saved data, so these checks prove the claim and the balance were
        // stored and not only held in memory.
        NewSession();
        Assert.Equal(1, PlayerSession.getInstance().GetDailyQuest3List()[0].IsGetPrize);
        Assert.Equal(1500, PlayerSession.getInstance().GetItemModelById(3012).getCount());
    }

    [Fact]
    public void TheDailyChestIsLitOnceEveryQuestIsDoneAndShowsGreyWhenReopenedAfterItsClaim()
    {
        Player.LoadFirstScene();
        // This is the only quest and it is already finished, so every quest is done and the chest
        // starts lit.
        PlayerSession.getInstance().SaveDailyQuestToLocalData(new List<DailyQusetModel> { new DailyQusetModel { Id = 1, IsFinish = 1 } });
        DailyQuestController.GetInstance().InitDailyQuestList();
        DailyQuestGoldBox chest = Wire<DailyQuestGoldBox>("chest", c =>
        {
            c.goldBoxTransform = new GameObject("box").AddComponent<UISprite>().transform;
            c.myGoldBoxPanel = Wire<GoldBoxPanel>("goldbox", p =>
            {
                p.goldBoxGameObject = Wire<GoldBoxOpen>("box").gameObject;
                p.prizeListGameObjcet = Wire<GoldBoxPrizeList>("prizes").gameObject;
            });
        });
        UISprite box = chest.goldBoxTransform.GetComponent<UISprite>();
        Assert.True(chest.lightLabel.activeSelf);
        GameObject light = chest.lightLabel, grey = chest.greyLabel;
        // Nulling both labels checks that OnEnable still sets the sprite without them.
        chest.lightLabel = chest.greyLabel = null; // a chest with no labels shows its state by its sprite alone
        // Turning the object off and on again runs OnEnable, which is where the chest refreshes
        // its look.
        chest.gameObject.SetActive(false);
        chest.gameObject.SetActive(true);
        Assert.Equal("NewYellowButton_150", box.spriteName);

        chest.lightLabel = light;
        chest.greyLabel = grey;
        // The labels are restored before the click so the claimed state can be checked on them
        // later.
        Frames(1);
        box.SendMessage("OnClick");
        // The claim completes within 200 frames, after which the flag on PlayerInfo is 1.
        Frames(200);
        Assert.Equal(1, PlayerSession.getInstance().PlayerInfo.IsGetDailyQuestPrize);
        chest.gameObject.SetActive(false);
        // Enabling the chest again after its claim must switch it to the black sprite and the grey
        // label.
        chest.gameObject.SetActive(true);
        Assert.Equal("NewYellowButtonBlack_150", box.spriteName);
        Assert.True(grey.activeSelf && !light.activeSelf);
    }

    [Fact]
    public void AFinishedRedBagCollectionsPrizeIsClaimedFromItsRowAndTheReopenedPanelShowsTheRowClaimed()
    {
        Player.LoadFirstScene();
        // A saved progress of 10 finishes the first collection shown, so its prize can be claimed.
        PlayerSession.getInstance().SaveCollectionProgress(10);
        CollectionPanel panel = Wire<CollectionPanel>("collections", p =>
        {
            p.panelParent = new GameObject("grid").AddComponent<UIGrid>().transform;
            p.prefab = Wire<CollectionUI>("collection", c =>
            {
                c.prize_Icon = new[] { new GameObject("icon").AddComponent<UISprite>(), new GameObject("icon").AddComponent<UISprite>() };
                c.prize_Count = new[] { new GameObject("count").AddComponent<UILabel>(), new GameObject("count").AddComponent<UILabel>() };
            }, prefab: true).gameObject;
        });
        // Seven frames give the grid time to fill.
        Frames(7);
        CollectionUI row = panel.panelParent.GetComponentInChildren<CollectionUI>();
        Assert.True(row.prize_Button.gameObject.activeSelf && row.prize_GameObjcet.activeSelf);
        int stars = Count(3012);
        row.prize_Button.SendMessage("OnClick");
        // The click pays 200 at once, with no frame advanced.
        Assert.Equal(stars + 200, Count(3012));

        panel.gameObject.SetActive(false);
        // Toggling the panel makes it rebuild its rows from saved state, not from the clicked row.
        panel.gameObject.SetActive(true);
        Frames(7);
        row = panel.panelParent.GetComponentInChildren<CollectionUI>();
        Assert.True(row.prize_HaveGetObjcet.activeSelf);
        Assert.False(row.prize_GameObjcet.activeSelf || row.prize_Button.gameObject.activeSelf);
    }

    [Fact]
    public void TheRunDistanceFinishesTheFirstAchievementWhosePrizeAndTitleAreThenClaimed()
    {
        Player.LoadFirstScene();
        // An alert controller with a prefab is wired before any run distance is added.
        Wire<AlertController>("alerts", a => a.single = Wire<AlertComponent>("alert", prefab: true).gameObject);
        PlayerSession session = PlayerSession.getInstance();
        // Ten steps of 500 reach 5000, which finishes achievement 10111.
        for (int i = 0; i < 10; i++) AchievementController.getInstance().ChangeTotalRunDistanceAchieve(500);
        Assert.Equal(1, session.GetAchieveModelById(10111).IsFinish);

        AchieveListPanel achieves = Wire<AchieveListPanel>("achieves", p =>
        {
            p.panelParent = new GameObject("grid").AddComponent<UIGrid>().transform;
            p.achievePrefab = Wire<Achieve>("achieve", prefab: true).gameObject;
        });
        Frames(10);
        // Single also checks that the grid shows exactly one row for 10111.
        Achieve row = achieves.panelParent.GetComponentsInChildren<Achieve>().Single(a => a.Id == 10111);
        Assert.False(row.blackBorad.gameObject.activeSelf);
        row.getButton.SendMessage("OnClick");
        Assert.Equal(200, session.GetItemModelById(3012).getCount());
        // After its claim the row shows the next achievement, 10112, which is not yet finished and
        // so shows its black board.
        Assert.Equal(10112, row.Id);
        Assert.True(row.blackBorad.gameObject.activeSelf);

        GetTitlesPanel titles = Wire<GetTitlesPanel>("titles", p =>
        {
            p.panelParent = new GameObject("titlegrid").AddComponent<UIGrid>().transform;
            p.getTitlesPrefab = Wire<GetTitlesUI>("title", prefab: true).gameObject;
        });
        Frames(20);
        GetTitlesUI[] rows = titles.panelParent.GetComponentsInChildren<GetTitlesUI>();
        GetTitlesUI runner = rows.Single(t => t.titleDesc.text == "累计奔跑5000米");
        // The 20000 title is unearned, so its select marker stays hidden.
        Assert.False(rows.Single(t => t.titleDesc.text == "累计奔跑20000米").titleSelectGameObject.activeSelf);
        runner.titleSelectButton.SendMessage("OnClick");
        Assert.True(runner.titleSelectSprite.gameObject.activeSelf);

        NewSession();
        Assert.Equal(10111, PlayerSession.getInstance().PlayerInfo.NowTitleId);
        // The claimed 10111 is skipped, leaving 10112 as the first unclaimed achievement of its
        // type.
        Assert.Equal(10112, PlayerSession.getInstance().GetFirstNotGetPrizeAchieveModelByType(10111).Id);
    }

    [Fact]
    public void AGoldBoxOpenedForItsPriceGivesTheConfigPrizeItShows()
    {
        GoldBoxPanel box = FreeGoldBox(1000);
        PlayerSession session = PlayerSession.getInstance();
        OpenBox(box);
        // The prize is found by matching its config name to the label text, so each name in the
        // luck draw list must be unique.
        LuckDrawModel prize = ConfigContext.GetInstance().GetLuckDrawList().Single(m => m.getName() == box.prizeGetNumberAndNameLabel.text);
        // A prize string holds an item id and a count separated by a comma.
        string[] item = prize.getPrize().Split(',');
        int itemId = int.Parse(item[0]), count = int.Parse(item[1]);
        // The open costs 500 of the 1000. If the prize is item 3012 its count is added back, so a
        // prize of 3012 with count 100 leaves 600.
        Assert.Equal(itemId == 3012 ? 500 + count : 500, session.GetItemModelById(3012).getCount());
        if (itemId != 3012) Assert.Equal(count, session.GetItemModelById(itemId).getCount());
        Assert.True(box.prizeGameObjcet.activeSelf);
        Assert.False(box.goldBoxGameObject.activeSelf);
        Assert.False(box.isNowOpenGoldBox);
        // Opening a box also finishes achievement 10131.
        Assert.Equal(1, session.GetAchieveModelById(10131).IsFinish);
        GoldBoxPrizeList prizes = box.prizeListGameObjcet.GetComponent<GoldBoxPrizeList>();
        // Every public field of GoldBoxPrizeList is cast to GameObject, and exactly one of them
        // may be active: the drawn prize.
        Assert.Single(typeof(GoldBoxPrizeList).GetFields(), f => ((GameObject)f.GetValue(prizes)).activeSelf);

        bool closed = false;
        // OutSideReadyOpenGoldBox calls its callback within 80 frames, which sets the flag.
        box.OutSideReadyOpenGoldBox(() => closed = true);
        Frames(80);
        Assert.True(closed);
    }

    [Fact]
    public void WithoutEnoughGoldTheGoldBoxStaysClosedAndNothingIsSpent()
    {
        // 499 is one short of the 500 price.
        GoldBoxPanel box = FreeGoldBox(499);
        PlayerSession session = PlayerSession.getInstance();
        OpenBox(box);
        Assert.Equal(499, session.GetItemModelById(3012).getCount());
        Assert.True(box.goldBoxGameObject.activeSelf);
        Assert.False(box.prizeGameObjcet.activeSelf);
        // No draw is counted when the gold is short.
        Assert.Equal(0, session.PlayerInfo.LuckDrawTimes);
    }

    [Fact]
    public void GoldBoxPrizesAreDrawnByTheConfigWeightsNotAlwaysTheFirst()
    {
        // 6000 pays for exactly 12 opens at 500 each.
        GoldBoxPanel box = FreeGoldBox(500 * 12);
        var names = new HashSet<string>();
        for (int i = 0; i < 12; i++)
        {
            OpenBox(box);
            names.Add(box.prizeGetNumberAndNameLabel.text);
        }
        // The failure message lists the names drawn, so a run that kept drawing the same prize
        // shows which one.
        Assert.True(names.Count > 1, string.Join(",", names));
    }
}
