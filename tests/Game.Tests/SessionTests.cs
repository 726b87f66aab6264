/*
 * Tests that run on the local session with no server: the new-day reset, a shop purchase, a pet
 * unlock and a daily sign-in. Each one sets the player's saved state through PlayerSession, drives
 * a component or model, then checks the saved counts and flags, and some check them again in a new
 * session. ResetNewDayData is private on LoadingController, so the tests call it through
 * reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SessionTests : GameTest
{
    static void ResetNewDayData(LoadingController loading)
    {
        // Invokes the private instance method with no arguments; any exception it throws arrives
        // wrapped in a TargetInvocationException.
        typeof(LoadingController).GetMethod("ResetNewDayData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(loading, null);
    }

    [Fact]
    public void NewDayResetCountsTheSignInDayClearsTheDailyStateAndGivesTheFirstStartGoldOnce()
    {
        var loading = new GameObject("loading").AddComponent<LoadingController>();
        PlayerSession session = PlayerSession.getInstance();
        DateTime yesterday = DateTime.Now.AddDays(-1);
        // Yesterday as year/month/day with no zero padding, so the reset treats today as a new
        // day.
        session.SaveDateInfo(yesterday.Year + "/" + yesterday.Month + "/" + yesterday.Day);
        session.SaveSignInCount(3);
        session.SaveToDayHaveSignIn(1);
        session.AddTodayPlayGameTimes();
        session.SavePlayerTodayHighScore(500);

        ResetNewDayData(loading);
        // After one reset the sign-in count goes from 3 to 4, the daily flags and today's score
        // clear, day 3 can be made up, and the first-start gold gives 4000.
        Assert.Equal(4, session.PlayerInfo.SignInDays);
        Assert.Equal(0, session.PlayerInfo.IsSignIn);
        Assert.Equal(0, session.PlayerInfo.TodayPlayGameTimes);
        Assert.Equal(0, session.PlayerInfo.TodayHighScore);
        Assert.Equal(1, session.GetSignInModelById(3).IsCanBuQian);
        Assert.Equal(4000, session.GetItemModelById(session.GoldCoinItemId).getCount());

        // A second reset on the same day changes nothing: the count stays 4 and no more gold is
        // added.
        ResetNewDayData(loading);
        Assert.Equal(4, session.PlayerInfo.SignInDays);
        Assert.Equal(4000, session.GetItemModelById(session.GoldCoinItemId).getCount());
    }

    [Fact]
    public void AShopItemBoughtWithGoldIsCountedOnItsRowAndReadBackByANewSession()
    {
        Player.LoadFirstScene();
        Wire<AlertController>("alerts", a => a.single = Wire<AlertComponent>("alert", prefab: true).gameObject);
        // Starting from 1000 of item 3012, the shield row (tool 8003) leaves 200, so it costs 800.
        PlayerSession.getInstance().SaveItemCount(3012, 1000);
        Item row = Wire<Item>("row", prefab: true);
        ItemBuyPanel panel = Wire<ItemBuyPanel>("shop", p =>
        {
            p.panelParent = new GameObject("grid").AddComponent<UIGrid>().transform;
            p.toolsPrefab = row.gameObject;
            p.cunZhangZhuFuPrefab = p.cunZhangLiWuPrefab = p.cunZhangXinFaMingPrefab = Wire<Gift>("gift", prefab: true).gameObject;
        });
        Frames(2);
        // Found by toolId, since the grid's order is not asserted.
        Item shield = panel.panelParent.GetComponentsInChildren<Item>().First(i => i.toolId == 8003);
        Assert.Equal("0", shield.count.text);

        shield.buyToolsButton.SendMessage("OnClick");
        Assert.Equal("1", shield.count.text);
        Assert.Equal(200, PlayerSession.getInstance().GetItemModelById(3012).getCount());

        // A new session reads the saved state back; the shield is counted as item 3003, not under
        // the row's toolId 8003.
        Engine.Reset();
        NewSession();
        Assert.Equal(1, PlayerSession.getInstance().GetItemModelById(3003).getCount());
        Assert.Equal(200, PlayerSession.getInstance().GetItemModelById(3012).getCount());
    }

    [Fact]
    public void APetLoadedFromItsConfigIsUnlockedForTheFirstPriceThePlayerCanPayAndStaysUnlocked()
    {
        var pets = ConfigContext.GetInstance().GetPetsModelList();
        Assert.Equal(new[] { 56001, 56002, 56003 }, pets.Select(p => p.ID));
        PetsModelRemote dandan = pets[1];
        PlayerSession.getInstance().SaveItemCount(3011, 150);
        // With 150 of item 3011 the chosen price is in 3011, which the player can pay.
        PriceModelRemote price = dandan.GetProperUnLockPriceModel();
        Assert.Equal(3011, ((PriceModel)price).ID);
        Assert.True(price.IsWealthUponPrice());

        dandan.PayAndUnlockModel(price);
        // Paying takes 100 and leaves 50; the unlocked state is saved as JSON under
        // PetsModel_56002.
        Assert.Equal(50, PlayerSession.getInstance().GetItemModelById(3011).getCount());
        Assert.False(dandan.IsModelInStore());
        Assert.True(dandan.IsModelCanUpGrade());
        Assert.Contains("\"CurrentUnLockState\":1", PlayerPrefs.GetString("PetsModel_56002"));
    }

    [Fact]
    public void SigningInOnTheThirdDayGivesThatDaysPrizeOnlyOnce()
    {
        Player.LoadFirstScene();
        PlayerSession session = PlayerSession.getInstance();
        // A sign-in count of 3 makes today the third day; the pop gets a day prefab, seven
        // positions and three clouds.
        session.SaveSignInCount(3);
        SignPop pop = Wire<SignPop>("sign", p =>
        {
            p.prefab = Wire<SignList>("day", prefab: true).gameObject;
            p.myLoactionPositions = new Vector3[7];
            for (int i = 0; i < 3; i++) p.cloudList.Add(new GameObject("cloud"));
        });
        Frames(1);
        pop.signInButton.SendMessage("OnClick");
        // The second click must pay nothing: item 3012 ends at 1000 and only day 3 is marked.
        pop.signInButton.SendMessage("OnClick");
        Assert.Equal(1000, session.GetItemModelById(3012).getCount());
        Assert.Equal(1, session.PlayerInfo.IsSignIn);
        Assert.Equal(1, session.GetSignInModelById(3).IsSignIn);
        Assert.Equal(0, session.GetSignInModelById(2).IsSignIn);
    }
}
