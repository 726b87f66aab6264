/*
 * Popup that offers to unlock the selected hero's current clothes. OnEnable picks the prompt text
 * and DoUnlockClothes picks the action, both from the selected hero's player record and the config
 * clothes record. A non-zero getIsMoRen() on the config clothes gives another clothes id, which is
 * unlocked instead of the selected one when the hero itself is locked. Two clothes ids in
 * MyParameter open a gift pack popup rather than a direct purchase.
 */
using UnityEngine;
using DataAccess;

/// <summary>
/// N11-5 选择主角时弹出框，购买解锁主角是否解锁的
/// </summary>
public class PopUnlockHeroPanel : MonoBehaviour {
    
    public GameObject n115_unlockButton;
    public GameObject yiChangGameObjcet;
    public UILabel tipsLabel;

    private void OnEnable()
    {
        // With heroModel.IsUnLock == 1 the prompt asks about the clothes; otherwise it names the
        // hero from config as needing unlocking first.
        HeroModel heroModel = PlayerSession.getInstance().GetHeroModelById(PlayerSession.getInstance().selectHeroId);        
        ClothesModel playerClothesModel = PlayerSession.getInstance().GetClothesModelById(heroModel.NowSelectClothesId);
        ClothesModel clothesModel = ConfigContext.GetInstance().GetClothesModelById(heroModel.NowSelectClothesId);

        // Shown on every enable; only the gift pack branches hide it again.
        yiChangGameObjcet.SetActive(true);

        if (clothesModel.getIsMoRen() != 0)
        {
            if (heroModel.IsUnLock == 1)
            {
                tipsLabel.text = "形象尚未解锁，是否解锁该形象?";
            }
            else
            {
                HeroModel unclockHero = ConfigContext.GetInstance().GetHeroByID(PlayerSession.getInstance().selectHeroId);
                tipsLabel.text = unclockHero.getShowName() + "未解锁,请先解锁" + unclockHero.getShowName(); 
            }
           
        }
        else
        {
            tipsLabel.text = "角色尚未解锁，是否解锁该角色?";   
        }
    }

    void Start()
    {
        UIEventListener.Get(n115_unlockButton).onClick += N115_UpdateButtonHandler;
    }
    
    //更换皮肤的按钮点击事件
    public void N115_UpdateButtonHandler(GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(14024);
        DoUnlockClothes();
    }

    private void DoUnlockClothes()
    {
        HeroModel heroModel = PlayerSession.getInstance().GetHeroModelById(PlayerSession.getInstance().selectHeroId);
        ClothesModel playerClothesModel = PlayerSession.getInstance().GetClothesModelById(heroModel.NowSelectClothesId);
        ClothesModel clothesModel = ConfigContext.GetInstance().GetClothesModelById(heroModel.NowSelectClothesId);
        // Clothes the player already owns skip buying and switch to the Update popup.
        if (playerClothesModel.IsUnLock == 1)
        {
            PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.Update);
        }
        else
        {
            if (clothesModel.getIsMoRen() != 0)
            {
                // Example: config clothes with getIsMoRen() 5 and a locked hero give calthesId 5;
                // with the hero unlocked, the selected clothes id is used.
                int calthesId = 0;
                if (heroModel.IsUnLock == 1)
                {
                    calthesId = heroModel.NowSelectClothesId;
                }
                else
                {
                    calthesId = clothesModel.getIsMoRen();
                }

                if (calthesId == MyParameter.myyMoRenClothesId)
                {
                    yiChangGameObjcet.SetActive(false);
                    PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.MYYDaLiBao);
                }
                else if (calthesId == MyParameter.xyyCunJieClothesId)
                {
                    yiChangGameObjcet.SetActive(false);
                    PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.XYYNewYearClothes);
                }
                else
                {
                    // closeUnclockPop and DoUnlockClothes itself are handed to BuyAndRechargeUtil
                    // as callbacks, and it decides when each runs.
                    BuyAndRechargeUtil.UnlockClothes(calthesId, closeUnclockPop, DoUnlockClothes);
                }

            }
            else
            {
                if (heroModel.NowSelectClothesId == MyParameter.myyMoRenClothesId)
                {
                    yiChangGameObjcet.SetActive(false);
                    PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.MYYDaLiBao);
                }
                else if (heroModel.NowSelectClothesId == MyParameter.xyyCunJieClothesId)
                {
                    yiChangGameObjcet.SetActive(false);
                    PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.XYYNewYearClothes);
                }
                else
                {
                    BuyAndRechargeUtil.UnlockClothes(heroModel.NowSelectClothesId, closeUnclockPop, DoUnlockClothes);
                }
            }

        }
    }

    private void closeUnclockPop(int clothesId)
    {
        // Closes every popup and refreshes the clothes icons, whatever clothes id is passed.
        PopViewCloseControl.GetInstance().CloseAllPop();
        ChangeClothesController.getInstance().UpdateClothesIcon();
    }
}
