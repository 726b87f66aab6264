using UnityEngine;
using Xunit;

public class RunAndMenuTests : GameTest
{
    [Fact]
    public void ARedBagTouchedByTheHeroCountsIntoTheCollectionAndGoesBackToThePool()
    {
        new GameObject("game").AddComponent<GamePlay>().gamePerformance = GamePerformanceEnum.Low;
        var hero = new GameObject("hero") { tag = HeroController.HERO }.AddComponent<BoxCollider>();
        var redBag = new GameObject("redbag").AddComponent<CollectionItem>();
        redBag.collectionItemType = CollectionItemType.RedBag;
        redBag.showRate = 100; // its show roll (0 to 99) always keeps it on the road
        redBag.setMyActive(true);

        redBag.SendMessage("OnTriggerEnter", hero);
        Assert.Equal(1, PlayerSession.getInstance().GetRedBagCount());
        Assert.Equal(1, PlayerSession.getInstance().PlayerInfo.CollectionCount);
        Assert.False(redBag.getMyActive());
        Assert.False(redBag.gameObject.activeSelf);
    }

    [Fact]
    public void PanelControllerShowsTheMainMenuAndOpensOnePopupAtATime()
    {
        Player.LoadFirstScene();
        PanelController panels = Wire<PanelController>("panels", p =>
        {
            p.mainMenuPrefab = Wire<MainMenuPanel>("MainMenu", prefab: true).gameObject;
            p.challengePrefab = Wire<RiskLevelMap>("Challenge", prefab: true).gameObject;
        });
        Frames(30);
        MainMenuPanel menu = panels.panelParent.GetComponentInChildren<MainMenuPanel>();
        Assert.True(menu != null && menu.gameObject.activeInHierarchy);

        Assert.True(panels.DisplayPopup(PanelController.UIPanelEnum.ChallengePanel));
        Assert.False(panels.DisplayPopup(PanelController.UIPanelEnum.ChallengePanel));
        Frames(30);
        Assert.Equal(Vector3.one, panels.panelParent.GetComponentInChildren<RiskLevelMap>().transform.localScale);
    }
}
