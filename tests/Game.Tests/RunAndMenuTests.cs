/*
 * Checks two pieces of the run and the menu: a red bag picked up by the hero, and the
 * PanelController showing the main menu and then one popup. The red bag case drives trigger
 * messages by hand on bare objects; the panel case wires the menu and level map as prefabs and
 * runs frames so the controller can build them under its parent.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunAndMenuTests : GameTest
{
    [Fact]
    public void ARedBagTouchedByTheHeroCountsIntoTheCollectionAndGoesBackToThePool()
    {
        new GameObject("game").AddComponent<GamePlay>().gamePerformance = GamePerformanceEnum.Low;
        // The hero's collider is tagged with HeroController.HERO, the tag the red bag checks when
        // something enters it.
        var hero = new GameObject("hero") { tag = HeroController.HERO }.AddComponent<BoxCollider>();
        var redBag = new GameObject("redbag").AddComponent<CollectionItem>();
        redBag.collectionItemType = CollectionItemType.RedBag;
        redBag.showRate = 100; // its show roll (0 to 99) always keeps it on the road
        redBag.setMyActive(true);

        redBag.SendMessage("OnTriggerEnter", hero);
        // One touch adds one red bag and one to the collection count, and the bag is switched off
        // for reuse.
        Assert.Equal(1, PlayerSession.getInstance().GetRedBagCount());
        Assert.Equal(1, PlayerSession.getInstance().PlayerInfo.CollectionCount);
        Assert.False(redBag.getMyActive());
        Assert.False(redBag.gameObject.activeSelf);
    }

    [Fact]
    public void PanelControllerShowsTheMainMenuAndOpensOnePopupAtATime()
    {
        Player.LoadFirstScene();
        // The menu's hero carousel has dressed the hero, whose model the map shows beside the current level.
        PlayerSession.getInstance().SaveNowHeroSelectClothesId(HeroBasicId.XYY, 95001);
        // The hero model is loaded from the pool and given an Animator so the map can show it
        // beside the current level.
        GameAssetPool.GetInstance().GetPrefab("XYY", "Prefabs/Hero/XYY").AddComponent<Animator>();
        PanelController panels = Wire<PanelController>("panels", p =>
        {
            p.mainMenuPrefab = Wire<MainMenuPanel>("MainMenu", prefab: true).gameObject;
            p.challengePrefab = Wire<RiskLevelMap>("Challenge", m =>
            {
                m.riskLevelPositions = new[] { Child<Transform>(m, "level1"), Child<Transform>(m, "level2") };
                m.riskLevelPrefab = Wire<RiskLevelUI>("level", u => u.button = Child<BoxCollider>(u, "button").transform, prefab: true).gameObject;
            }, prefab: true).gameObject;
        });
        Frames(30);
        MainMenuPanel menu = panels.panelParent.GetComponentInChildren<MainMenuPanel>();
        Assert.True(menu != null && menu.gameObject.activeInHierarchy);

        // The first call shows the challenge map; a second call while it is already open returns
        // false.
        Assert.True(panels.DisplayPopup(PanelController.UIPanelEnum.ChallengePanel));
        Assert.False(panels.DisplayPopup(PanelController.UIPanelEnum.ChallengePanel));
        Frames(30);
        RiskLevelMap map = panels.panelParent.GetComponentInChildren<RiskLevelMap>();
        // After 30 frames the map's opening scale animation has ended at a scale of one.
        Assert.Equal(Vector3.one, map.transform.localScale);
        // A new player's first visit: level 1 is unlocked and can be tapped, level 2 not yet.
        Assert.Equal(new[] { true, false }, map.riskLevelPositions.Select(t => t.GetComponentInChildren<RiskLevelUI>().button.GetComponent<BoxCollider>().enabled));
    }
}
