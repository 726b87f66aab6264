/*
 * Checks prizes that come from panels: gift cards in the gift bag panel, paid with gems or by
 * device payment, and the village chief's timed production. The gift case wires one card prefab
 * for all five gift kinds and finds cards by Id; the production case edits the saved
 * last-production time, resets the engine and starts a new session so the chief's prize is due.
 * Both cases click the paying button twice to prove a prize is given once.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Prizes paid for or produced, each taken from its panel.</summary>
public class PrizeTests : GameTest
{
    const int Gems = 3011, Stars = 3012, MYY = 1002, MYYClothes = 95003;

    [Fact]
    public void TheShopItemCardGivesItsGoodsForItsGemsAndThePaidHeroCardUnlocksItsHeroWithNoSecondCharge()
    {
        StartToMenu();
        // The same card prefab serves as every kind of gift bag, so the panel builds all its cards
        // from it.
        GameObject card = Wire<Gift>("card", g => g.thisGift = g.gameObject, prefab: true).gameObject;
        GiftBagPanel panel = Wire<GiftBagPanel>("gifts", p =>
        {
            p.parentPanel = new GameObject("grid").AddComponent<UIGrid>().transform;
            p.myyGiftBag = p.rechargeGiftBag = p.shopGiftBag = p.cunZhangGiftBag = p.zhiZunDaoJuGiftBag = card;
        });
        panel.UpdateAllGiftBag();
        Frames(2);
        // Single throws unless exactly one card has the Id, so a duplicate or missing card fails
        // the case here.
        Gift Card(int id) => panel.parentPanel.GetComponentsInChildren<Gift>().Single(g => g.Id == id);
        PlayerSession.getInstance().SaveItemCount(Gems, 110);
        // From 110 gems, card 7003 costs 10 and gives one each of items 3001 to 3004.
        Card(7003).buyButton.SendMessage("OnClick");
        Assert.Equal(new[] { 1, 1, 1, 1, 100 }, new[] { 3001, 3002, 3003, 3004, Gems }.Select(Count));

        int stars = Count(Stars);
        Gift hero = Card(7001);
        try
        {
            com.unity3d.player.UnityPlayerActivity.AnswerPaidForTest(true);
            hero.buyButton.SendMessage("OnClick");
            Frames(2);
            // The second click on the paid hero card must neither charge nor give again: stars
            // rise by 2000 once and gems go from 100 to 105.
            hero.buyButton.SendMessage("OnClick");
            Frames(2);
        }
        finally { com.unity3d.player.UnityPlayerActivity.AnswerPaidForTest(false); }
        // The hero card unlocks MYY and its outfit MYYClothes along with its goods.
        Assert.True(PlayerSession.getInstance().GetClothesIsUnclock(MYYClothes));
        Assert.Equal(1, PlayerSession.getInstance().GetHeroModelById(MYY).IsUnLock);
        Assert.Equal((stars + 2000, 105), (Count(Stars), Count(Gems)));
    }

    [Fact]
    public void TheVillageChiefsFirstPrizeComesAnHourAfterTheFirstStartAndItsGetButtonGivesItOnce()
    {
        const string format = "yyyy-MM-dd-HH-mm-ss";
        StartToMenu();
        Wire<ProduceItem>("produce");
        // The first start saves the last production time as a string in this format; moving it
        // back 61 minutes makes more than an hour pass.
        DateTime first = DateTime.ParseExact(PlayerPrefs.GetString("lastproducetime"), format, null);
        PlayerPrefs.SetString("lastproducetime", first.AddMinutes(-61).ToString(format));
        PlayerPrefs.Save();

        // Engine.Reset and NewSession start the game again so ProduceItem reads the edited time
        // instead of its running state.
        Engine.Reset();
        NewSession();
        StartToMenu();
        // The chief has to be unlocked before his prize panel can pay.
        PlayerSession.getInstance().SaveHeroUnlockInfoById(HeroBasicId.CUNZHANG);
        Wire<ProduceItem>("produce");
        CunZhangJiNengPrizePanel panel = Wire<CunZhangJiNengPrizePanel>("cunzhang");
        Frames(2);
        Assert.NotNull(((ProduceItemRemote)ProduceItem.GetInstance()).GetProduction());
        int[] produced = { 3001, 3002, 3003, 3004, Gems };
        int before = produced.Sum(Count);
        panel.GetPrizeButton.SendMessage("OnClick");
        Frames(2);
        // The second click must give nothing: the sum over the five produced items rises by
        // exactly 1, and the button is hidden.
        panel.GetPrizeButton.SendMessage("OnClick");
        Assert.Equal(before + 1, produced.Sum(Count));
        Assert.False(panel.GetPrizeButton.activeSelf);
    }
}
