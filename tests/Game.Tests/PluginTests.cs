using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PluginTests : GameTest
{
    [Fact]
    public void WenHaoClicksShowAndHideItsTipsThroughUIEventListener()
    {
        var wenHao = new GameObject("wenhao").AddComponent<WenHao>();
        wenHao.wenhaoTips = new GameObject("tips");
        wenHao.close = new GameObject("close");
        wenHao.wenhaoTips.SetActive(false);
        Frames(1);
        // A click on the icon opens the tips and a click on the close object hides them again.
        wenHao.gameObject.SendMessage("OnClick");
        Assert.True(wenHao.wenhaoTips.activeSelf);
        wenHao.close.SendMessage("OnClick");
        Assert.False(wenHao.wenhaoTips.activeSelf);
    }

    [Fact]
    public void GoldBoxPrizeShowsOnlyTheKeyedPrizeAndGrowsItByTweenScale()
    {
        var list = new GameObject("prizes").AddComponent<GoldBoxPrizeList>();
        // Every public field of GoldBoxPrizeList gets a new GameObject named after it, so the key
        // lookup has one object per prize.
        foreach (var f in typeof(GoldBoxPrizeList).GetFields()) f.SetValue(list, new GameObject(f.Name));
        list.AddGameIntoDic();
        list.baoShi.transform.localScale = new Vector3(2f, 2f, 2f);
        // Showing the gem key hides the other prizes and sets the gem's scale to zero, so the
        // 2,2,2 scale set before is where the tween ends.
        list.ShowOnePrizeByKey("N115_Gem");
        Assert.False(list.xingXing.activeSelf);
        Assert.Equal(Vector3.zero, list.baoShi.transform.localScale);
        Frames(30);
        // After 30 frames the gem is part way up; after 40 more it is back at 2,2,2, so the tween
        // runs towards the scale it had before.
        Assert.InRange(list.baoShi.transform.localScale.x, 0.5f, 1.5f);
        Frames(40);
        Assert.Equal(new Vector3(2f, 2f, 2f), list.baoShi.transform.localScale);
    }

    [Fact]
    public void FlyControllerFollowsItsLoopingPathWithITween()
    {
        var fly = new GameObject("fly").AddComponent<FlyController>();
        // An empty list is given, and one frame later it holds 70 points, so the component builds
        // its own path on start.
        fly.waypoints = new List<Vector3>();
        Frames(1);
        Assert.Equal(70, fly.waypoints.Count);
        Frames(60);
        Assert.NotEqual(Vector3.zero, fly.transform.localPosition);
        Assert.True(fly.GetComponent<iTween>());
    }

    [Fact]
    public void AnSmsRechargeStaysUnpaidUnlessTheTestItselfMakesTheDeviceAnswerPaid()
    {
        Player.LoadFirstScene();
        Wire<AlertController>("alerts", a => a.single = Wire<AlertComponent>("alert", prefab: true).gameObject);
        Frames(1);
        RechargeModel pack = ConfigContext.GetInstance().GetRechargeById(6001);
        // Without the paid answer, the recharge of pack 6001 gives nothing: its item count stays
        // 0.
        BuyAndRechargeUtil.Recharge(pack, true);
        Frames(2);
        Assert.Equal(0, PlayerSession.getInstance().GetItemModelById(pack.ItemId).getCount());
        try
        {
            com.unity3d.player.UnityPlayerActivity.AnswerPaidForTest(true);
            BuyAndRechargeUtil.Recharge(pack, true);
            Frames(2);
            Assert.Equal(pack.ItemNum, PlayerSession.getInstance().GetItemModelById(pack.ItemId).getCount());
        }
        finally { com.unity3d.player.UnityPlayerActivity.AnswerPaidForTest(false); }
    }
}
