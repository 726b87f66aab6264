/*
 * Drives the hero screens end to end: levelling a hero with stars, unlocking a hero with gems or
 * failing to, and buying then wearing an outfit. FirstScene wires the alerts and gives each
 * outfit's model the components the hero code reads, and Menu builds on it with the clothes pop,
 * the hero panel and the carousel. Each case presses buttons by sending OnClick, checks labels,
 * then calls NewSession and reads the player session again, so the asserted values are the ones
 * that were saved, not only the ones held in memory.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HeroTests : GameTest
{
    const int Gems = 3011, Stars = 3012, Flowers = 3013, Bells = 3016;
    const int XYY = 1001, LYY = 1003, XXX = 1005, LYYClothes = 95004, XXXClothes = 95006, XYYNewYear = 95002;

    /// <summary>
    /// Makes count new GameObjects named after T plus an index from 0, each with a new T, and
    /// returns the components; used to fill the star and heart sprite arrays of the upgrade panel.
    /// </summary>
    static T[] Many<T>(int count) where T : Component
    {
        return Enumerable.Range(0, count).Select(i => new GameObject(typeof(T).Name + i).AddComponent<T>()).ToArray();
    }

    /// <summary>
    /// Plain GameObjects used as slots, such as the hero panel's five star slots and the carousel's
    /// eight hero parents.
    /// </summary>
    static GameObject[] Objects(int count)
    {
        return Many<Transform>(count).Select(t => t.gameObject).ToArray();
    }

    /// <summary>The first scene, the alerts and the heroes' models (each outfit's art carries HeroInfo and an Animator).</summary>
    static void FirstScene()
    {
        Player.LoadFirstScene();
        // The alert is wired as a prefab and given to the controller as its single template, so
        // purchase results that raise alerts have something to show.
        Wire<AlertController>("alerts", a => a.single = Wire<AlertComponent>("alert", prefab: true).gameObject);
        foreach (ClothesModel clothes in ConfigContext.GetInstance().GetClothesList())
        {
            GameObject model = GameAssetPool.GetInstance().GetPrefab(clothes.getClothesName(), clothes.getAssetPass());
            // Only a model without HeroInfo gets the pair, so a model that already carries one
            // never gets a second HeroInfo or Animator.
            if (model.GetComponent<HeroInfo>() == null) { model.AddComponent<HeroInfo>(); model.AddComponent<Animator>(); }
        }
    }

    /// <summary>The main menu: its pops (closed), the hero panel, and the hero carousel, which dresses each hero in its first outfit.</summary>
    static HeroSelect Menu()
    {
        FirstScene();
        // Two outfit icons; the outfit test later uses the second one (index 1) for the new-year
        // outfit.
        ChangeClothesController clothes = Wire<ChangeClothesController>("clothes", c => c.clothesList.AddRange(new[] { Wire<ClothesUI>("icon1").gameObject, Wire<ClothesUI>("icon2").gameObject }));
        Pops(p =>
        {
            p.rechargeTips = Wire<RechargeUI>("recharge").gameObject;
            p.clothes = clothes.gameObject;
        });
        // Both closes run before the hero panel and the menu are wired, so no pop is left open
        // when the carousel starts.
        PopViewCloseControl.GetInstance().CloseClothesPanel();
        PopViewCloseControl.GetInstance().CloseAllPop();
        Wire<ChangeClothesPanel>("heroPanel", p => p.levelStar.AddRange(Objects(5)));
        MainMenu();
        HeroSelect heroes = Wire<HeroSelect>("heroes", h => h.parentList.AddRange(Objects(8)));
        // Sixty frames let the carousel place each hero's model under its parent; the outfit test
        // finds the first hero's HeroInfo under parentList[0].
        Frames(60);
        return heroes;
    }

    [Fact]
    public void LevellingUpTheHeroSpendsTheNextLevelsStarsAndTheNewLevelIsKept()
    {
        FirstScene();
        PlayerSession session = PlayerSession.getInstance();
        // The hero wears outfit 95001 so the upgrade panel has a dressed, selected hero to show.
        session.SaveNowHeroSelectClothesId(XYY, 95001);
        session.SaveItemCount(Stars, 3000);
        NewUpgradePanel panel = Wire<NewUpgradePanel>("upgrade", p =>
        {
            p.oldStarSprites = Many<UISprite>(5); p.newStarSprites = Many<UISprite>(5);
            p.oldHpSprites = Many<UISprite>(6); p.newHpSprites = Many<UISprite>(6);
        });
        Frames(1);
        // With 3000 stars the first level-up costs 2000, so after the click 1000 stars remain,
        // which is read back after NewSession.
        Assert.Equal("2000", panel.levelUpCostNum.text);

        panel.levelUpButton.SendMessage("OnClick");
        // The label now shows the next level's cost, which proves the click moved the hero to
        // level 2.
        Assert.Equal("5000", panel.levelUpCostNum.text);

        NewSession();
        Assert.Equal(2, PlayerSession.getInstance().GetHeroModelById(XYY).Level);
        Assert.Equal(1000, PlayerSession.getInstance().GetItemModelById(Stars).getCount());
    }

    [Fact]
    public void TheUnlockPopupUnlocksTheHeroWithGemsWhenTheBellsAreTooFewAndTheHeroStaysUnlocked()
    {
        HeroSelect heroes = Menu();
        // Choosing the second carousel entry makes LYY the selected hero, which is the hero the
        // unlock popup then offers.
        heroes.OnChangeHero("2");
        PlayerSession session = PlayerSession.getInstance();
        Assert.Equal(LYY, session.selectHeroId);
        Frames(60);
        Assert.Equal(90f, heroes.roleCenter.transform.localEulerAngles.z, 3); // two heroes on, two 45° steps
        // With 29 bells, too few for this hero, the popup falls back to gems: 100 gems become 40,
        // so the unlock costs 60 gems and the bells stay at 29.
        session.SaveItemCount(Bells, 29);
        session.SaveItemCount(Gems, 100);
        PopUnlockHeroPanel popup = Wire<PopUnlockHeroPanel>("unlockHero");
        Frames(1);
        // The tip text must match exactly; it is compared as the literal string the popup puts in
        // its label.
        Assert.Equal("角色尚未解锁，是否解锁该角色?", popup.tipsLabel.text);

        popup.n115_unlockButton.SendMessage("OnClick");
        // A successful unlock opens the success pop, which shows the unlocked hero's name.
        Assert.True(PopViewCloseControl.GetInstance().showHeroUnlockSuccess.activeSelf);
        Assert.Equal("懒羊羊", ShowUnlockHeroSuccess.GetInstance().ClothesName.text);

        NewSession();
        session = PlayerSession.getInstance();
        Assert.Equal(1, session.GetHeroModelById(LYY).IsUnLock);
        // Unlocking the hero also unlocks its outfit LYYClothes, and both survive the new session.
        Assert.True(session.GetClothesIsUnclock(LYYClothes));
        Assert.Equal(40, session.GetItemModelById(Gems).getCount());
        Assert.Equal(29, session.GetItemModelById(Bells).getCount());
    }

    [Fact]
    public void WithTooFewFlowersAndGemsNothingIsUnlockedOrSpentAndTheGemRechargeOpens()
    {
        Menu().OnChangeHero("4");
        PlayerSession session = PlayerSession.getInstance();
        Assert.Equal(XXX, session.selectHeroId);
        // 29 flowers and 59 gems are both short; one gem below the 60 the previous case spent, so
        // nothing is taken.
        session.SaveItemCount(Flowers, 29);
        session.SaveItemCount(Gems, 59);
        PopUnlockHeroPanel popup = Wire<PopUnlockHeroPanel>("unlockHero");
        Frames(1);

        popup.n115_unlockButton.SendMessage("OnClick");
        GameObject recharge = PopViewCloseControl.GetInstance().rechargeTips;
        // The failed unlock opens the recharge tip, whose label names the gem pack offered.
        Assert.True(recharge.activeSelf);
        Assert.Equal("20宝石", recharge.GetComponent<RechargeUI>().nameLabel.text);
        // Hero, outfit and both balances are checked unchanged, so a failed unlock must spend
        // nothing and unlock nothing.
        Assert.Equal(0, session.GetHeroModelById(XXX).IsUnLock);
        Assert.False(session.GetClothesIsUnclock(XXXClothes));
        Assert.Equal(59, session.GetItemModelById(Gems).getCount());
        Assert.Equal(29, session.GetItemModelById(Flowers).getCount());
    }

    [Fact]
    public void AnOutfitBoughtWithGemsIsSelectedInTheClothesPopAndIsWornInTheNextSession()
    {
        HeroSelect heroes = Menu();
        // 80 gems before the purchase and 30 after, so the new-year outfit costs 50 gems.
        PlayerSession.getInstance().SaveItemCount(Gems, 80);
        BuyAndRechargeUtil.UnlockClothes(XYYNewYear, null, null);

        MainMenuPanel.main.clothesButton.SendMessage("OnClick");
        ChangeClothesController clothes = ChangeClothesController.getInstance();
        ClothesUI newYear = clothes.clothesList[1].GetComponent<ClothesUI>();
        // A bought but unworn outfit is shown as Notselected until its icon is tapped and the
        // select button is pressed.
        Assert.Equal(ClothesStatuEnum.Notselected, newYear.clothesStatu);
        newYear.button.SendMessage("OnClick");
        clothes.selectButton.SendMessage("OnClick");
        // Pressing select closes the clothes pop and redresses the first carousel hero at once,
        // before any new session.
        Assert.False(clothes.gameObject.activeSelf);
        Assert.Equal(XYYNewYear, heroes.parentList[0].GetComponentInChildren<HeroInfo>().clothesId);

        NewSession();
        PlayerSession session = PlayerSession.getInstance();
        Assert.True(session.GetClothesIsUnclock(XYYNewYear));
        Assert.Equal(30, session.GetItemModelById(Gems).getCount());
        // After NewSession the outfit stays unlocked, the gem balance stays at 30 and XYY still
        // wears the new-year outfit.
        Assert.Equal(XYYNewYear, session.GetHeroModelById(XYY).NowSelectClothesId);
    }
}
