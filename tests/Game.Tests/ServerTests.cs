/*
 * Runs jobs against a game server started for each test: rankings and renames. Each player is
 * simulated as a device with its own id and save folder, reached by resetting the engine and
 * session and starting to the menu again. The server answers while frames advance, so
 * UntilAnswered steps frames, with short sleeps, until the login proxy reports nothing in flight.
 * Dispose stops the server and clears the device id.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The jobs that go through the game server stand-in, on this machine, with a device per player.</summary>
public class ServerTests : GameTest, IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test starts its own server here and stops
    /// it in Dispose.
    /// </summary>
    readonly GameServer server;

    // Set after the base constructor, which points the game at no server.
    public ServerTests() { server = StartServer(); }

    public void Dispose()
    {
        server.Stop();
        DeviceId(null);
    }

    static void DeviceId(string id)
    {
        // Sets the non-public static field id of SystemInfo by reflection, which gives each
        // simulated player a distinct device; Dispose writes null back.
        typeof(SystemInfo).GetField("id", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, id);
    }

    /// <summary>A device's first start, with a save folder of its own: the login, then the menu.</summary>
    static void NewDevice(string id)
    {
        // The id is set before the reset and the new session, so the login that follows sees this
        // device.
        DeviceId(id);
        NewDataFolder();
        Engine.Reset();
        NewSession();
        StartToMenu();
        // Alerts are wired after the menu so the rename test can read the text of the alert a
        // refused name raises.
        Wire<AlertController>("alerts", a => a.single = Wire<AlertComponent>("alert", prefab: true).gameObject);
    }

    /// <summary>Frames, with the server answering between them, until the proxy has nothing in flight.</summary>
    static void UntilAnswered()
    {
        // At least 5 frames always run, so a request started by the last action is already in
        // flight before the busy flag is read; the cap of 400 limits the sleeps to about 2
        // seconds.
        for (int i = 0; i < 400 && (i < 5 || LoadingController.Instance.loginProxy.GetIsBusy()); i++)
        {
            Frames(1);
            System.Threading.Thread.Sleep(5);
        }
        // Ten more frames let the UI apply the answer after the proxy goes idle.
        Frames(10);
    }

    static RankListPanel Ranks(RankTypeEnum type)
    {
        return Wire<RankListPanel>("ranks" + type, r =>
        {
            r.rankType = type;
            r.panelParent = Child<UIGrid>(r, "grid").transform;
            r.oneRankListPrefab = Wire<OneRankList>("row", prefab: true).gameObject;
        });
    }

    static string[] Rows(RankListPanel ranks)
    {
        // Each row as name, a space and the score, for example 小红 900, in grid order.
        return ranks.panelParent.GetComponentsInChildren<OneRankList>().Select(r => r.nickNameLabel.text + " " + r.scoreLabel.text).ToArray();
    }

    [Fact]
    public void TheScoreTabListsThePlayersBestFirstWithThePlayersOwnRankAndTheRedBagTabByRedBags()
    {
        // Four devices each save a name, a best score and a red bag count, then log out so the
        // save is uploaded; the last one, 我, is still the active device when the rankings open.
        foreach ((string name, int score, int bags) in new[] { ("小灰", 500, 9), ("小红", 900, 2), ("小蓝", 300, 5), ("我", 600, 1) })
        {
            NewDevice("device " + name);
            PlayerSession session = PlayerSession.getInstance();
            session.nickName = name;
            session.SaveNickName();
            session.SavePlayerMaxCountAndTotalCount(score);
            session.SaveCollectionProgress(bags);
            LoadingController.Instance.LogOut();
            UntilAnswered();
        }

        // The score list starts inactive inside the popup; the rank list button shows it and sends
        // the request.
        RankAndPlayerInfoPanel popup = Wire<RankAndPlayerInfoPanel>("rankAndPlayer", p => (p.rankListGameObeject = Ranks(RankTypeEnum.Score).gameObject).SetActive(false));
        Frames(1);
        popup.rankListButton.SendMessage("OnClick");
        UntilAnswered();
        RankListPanel scores = popup.rankListGameObeject.GetComponent<RankListPanel>();
        Assert.Equal(new[] { "小红 900", "我 600", "小灰 500", "小蓝 300" }, Rows(scores));
        Assert.Equal("2", scores.myRankListLabel.text);
        // 我 is second with 600, and the gap to first is 900 - 600 = 300.
        Assert.Equal("300", scores.distanceBecomeNumberOneLabel.text);

        RankListPanel redBags = Ranks(RankTypeEnum.RedBag);
        UntilAnswered();
        Assert.Equal(new[] { "小灰 9", "小蓝 5", "小红 2", "我 1" }, Rows(redBags));
        // By red bags 我 has 1, the fewest of the four, so its rank is 4.
        Assert.Equal("4", redBags.myRankListLabel.text);
    }

    [Fact]
    public void ANameIsSentAndComesBackOnTheNextDeviceAnEmptyOrBannedOneIsRefusedAndASecondRenameCostsItsGems()
    {
        NewDevice("device namer");
        PlayerSession session = PlayerSession.getInstance();
        string before = session.PlayerInfo.PlayerName;
        Pops().CloseAllPop();
        UserLoginPanel panel = Wire<UserLoginPanel>("rename");
        Frames(1);
        string Rename(string name)
        {
            panel.userNameLabel.text = name;
            panel.sureButton.SendMessage("OnClick");
            Frames(1);
            // The alert is read one frame after the click and before the server wait; it is null
            // when no alert was raised.
            string alert = AlertController.Instance.GetComponentsInChildren<AlertComponent>().Select(a => a.label.text).LastOrDefault();
            UntilAnswered();
            return alert;
        }
        // A blank name and a banned one each raise their own alert, and neither changes the name
        // or spends the free first rename, so IsFirstResetNickName stays 1.
        Assert.Equal(ConfigContext.GetInstance().GetAlertTextById(12031).getText(), Rename(" "));
        Assert.Equal(ConfigContext.GetInstance().GetAlertTextById(12033).getText(), Rename("羊村客服"));
        Assert.Equal((before, 1), (session.PlayerInfo.PlayerName, session.PlayerInfo.IsFirstResetNickName));

        Rename("跑跑羊");
        Assert.Equal("跑跑羊", session.PlayerInfo.PlayerName);
        // The free rename is used up, so the second rename needs exactly its price in the item,
        // which it spends down to 0.
        session.SaveItemCount(MyParameter.resetNickNameItemId, MyParameter.resetNickNamePrice);
        Rename("快跑羊");
        Assert.Equal(("快跑羊", 0), (session.PlayerInfo.PlayerName, session.GetItemModelById(MyParameter.resetNickNameItemId).getCount()));

        // Same device id with a fresh save folder, so the name can only come back from the server.
        NewDevice("device namer");
        Assert.Equal("快跑羊", PlayerSession.getInstance().PlayerInfo.PlayerName);
    }
}
