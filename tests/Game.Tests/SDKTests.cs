/*
 * Checks what the SDK layer gives the menu by wiring the panels the menu looks up, running frames,
 * then reading labels and the player's item totals. The first test follows notices and activities
 * from the session into the notice grid, the three icon places and the activity pop, then takes
 * the free gift and tries it twice more. The second test goes through a share, gift codes and a
 * custom parameter, each of which must pay once. Totals are read just before each action, so most
 * asserts check amounts added rather than fixed totals.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The SDK's answers (notices, activities, gift codes, custom parameters, shares) as the shipped SDKData.json gives them.</summary>
public class SDKTests : GameTest
{
    /// <summary>
    /// Item ids passed to Count to read the player's gem and star totals.
    /// </summary>
    const int Gems = 3011, Stars = 3012;

    /// <summary>The menu's activity area: three icon places, the icon prefab and the activity pop.</summary>
    static SDKActivityPanel ActivityPanel()
    {
        // The callback fills the panel's fields; the places are the children place0 to place2, in
        // that order, so position[i] lines up with the activity order asserted later.
        return Wire<SDKActivityPanel>("SDKActivity", p =>
        {
            p.position = Enumerable.Range(0, 3).Select(i => Child<Transform>(p, "place" + i)).ToArray();
            // Wired with prefab: true because the panel takes it as the template for each icon.
            p.prefab = Wire<SDKActivityUI>("ActivityIcon", prefab: true).gameObject;
            p.sdkActivityPop = Wire<SDKActivityPop>("ActivityPop");
        });
    }

    [Fact]
    public void TheNoticePopListsTheSDKsNoticesAndTheActivityPanelItsActivitiesWhoseFreeGiftPaysOnce()
    {
        StartToMenu();
        NoticePanel notices = Wire<NoticePanel>("GongGao", n =>
        {
            n.panelParent = Child<UIGrid>(n, "grid").transform;
            n.LabelPrefab = Wire<NoticeUI>("NoticeLabel", prefab: true).gameObject;
        });
        SDKActivityPanel panel = ActivityPanel();
        // Five frames let the panels start and fill from the session before anything is read.
        Frames(5);
        Assert.True(PlayerSession.getInstance().IsHaveNotice);
        Assert.Equal(new[] { "新版本上线，每日签到送宝石！", "收集红包和成语，兑换丰厚奖励。" },
            notices.panelParent.GetComponentsInChildren<NoticeUI>().Select(u => u.noticeDescLabel.text));
        // Each place holds one icon, so these labels come back in activity order.
        Assert.Equal(new[] { "新手礼包", "超值礼包", "兑换礼包" }, panel.position.Select(t => t.GetComponentInChildren<SDKActivityUI>().bagLabel.text));

        SDKActivityPop pop = panel.sdkActivityPop;
        // Type 1 is the free gift here; it is kept so the pop can be reopened on it later.
        SDKActivityModel free = PlayerSession.getInstance().GetFirstSDKActivityModelByType(1);
        // The pop is expected open already, showing the first activity, before any click.
        Assert.True(pop.gameObject.activeSelf);
        Assert.Equal("新手礼包", pop.titleName.text);
        // Read just before the click, so the assert checks the gift's own payment of 300 stars and
        // 3 gems.
        int stars = Count(Stars), gems = Count(Gems);
        pop.giftBagButton.SendMessage("OnClick");
        Frames(2);
        Assert.Equal((stars + 300, gems + 3), (Count(Stars), Count(Gems)));
        Assert.Equal("6.00元", pop.giftPrice.text);

        // Clicking again, then reopening the pop on the free activity and clicking once more, must
        // leave both totals where the first payment left them.
        pop.giftBagButton.SendMessage("OnClick");
        panel.OpenPop(free);
        pop.giftBagButton.SendMessage("OnClick");
        Frames(2);
        Assert.Equal((stars + 300, gems + 3), (Count(Stars), Count(Gems)));
    }

    [Fact]
    public void AShareOpensTheDailySharePrizeAGiftCodePaysOnceAndACustomParameterPaysOnceAfterItsOutfitIsUnlocked()
    {
        StartToMenu();
        // The share prize pop is wired into the pops, and all pops are closed so the one checked
        // is the one the share opens.
        Pops(p => p.weiChatSharePop = Wire<WeiChatSharePrize>("share").gameObject);
        PopViewCloseControl.GetInstance().CloseAllPop();
        int shared = 0, stars = Count(Stars);
        // The first share opens the prize pop, and taking it pays 888 stars; the second share
        // still runs its callback, so shared ends at 2, but the pop stays closed.
        AndroidSDKManager.GetInstance().WeiChatShare(() => shared++);
        Frames(2);
        GameObject sharePop = PopViewCloseControl.GetInstance().weiChatSharePop;
        Assert.True(sharePop.activeSelf);
        sharePop.GetComponent<WeiChatSharePrize>().getPrizeButton.SendMessage("OnClick");
        AndroidSDKManager.GetInstance().WeiChatShare(() => shared++);
        Frames(2);
        Assert.False(sharePop.activeSelf);
        Assert.Equal((2, stars + 888), (shared, Count(Stars)));

        SDKActivityPop pop = ActivityPanel().sdkActivityPop;
        int gems = Count(Gems);
        Frames(2);
        pop.ChangeUI(PlayerSession.getInstance().GetFirstSDKActivityModelByType(3));
        // The same code twice, then an unknown one: only the first use pays, 800 stars and 50
        // gems.
        foreach (string code in new[] { "NEWYEAR2027", "NEWYEAR2027", "NOSUCHCODE" })
        {
            pop.cdkeyLabel.text = code;
            pop.cdkeyButton.SendMessage("OnClick");
            Frames(2);
        }
        Assert.Equal(stars + 888 + 800, Count(Stars));
        Assert.Equal(gems + 50, Count(Gems));

        CustomParametersPanel customs = Wire<CustomParametersPanel>("customs", c =>
        {
            c.panelParent = Child<UIGrid>(c, "grid").transform;
            c.customPrefab = Wire<CustomParametersUI>("custom", u => u.getButton = Child<UISprite>(u, "get").gameObject, prefab: true).gameObject;
        });
        Frames(2);
        // A local function, so the row is looked up again after the panel is updated instead of
        // being held.
        CustomParametersUI NewClothes() => customs.panelParent.GetComponentsInChildren<CustomParametersUI>().Single(u => u.titleLabel.text == "春节新衣");
        // Before its outfit is unlocked, the row's button shows this sprite.
        Assert.Equal("NewYellowButtonBlack_150", NewClothes().getButton.GetComponent<UISprite>().spriteName);
        // Unlocking outfit 95002 with null callbacks, then updating the panel, makes the parameter
        // payable.
        BuyAndRechargeUtil.UnlockClothes(95002, null, null);
        customs.UpdateCustomParametersPanel();
        Frames(2);
        stars = Count(Stars);
        NewClothes().getButton.SendMessage("OnClick");
        Frames(2);
        // A second click with no frames in between must not pay again, and the row then shows its
        // taken mark.
        NewClothes().getButton.SendMessage("OnClick");
        Assert.Equal(stars + 500, Count(Stars));
        Assert.True(NewClothes().hasGet.activeSelf);
    }
}
