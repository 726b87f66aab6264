/*
 * Shows one achievement title row and handles selecting or buying it. After setId, ChangeThisUI
 * combines the saved model (IsFinish) with the config model (icon, text, target, prize) and the
 * player's progress for that achievement type. A finished title shows a full bar and a select
 * button; an unfinished one shows its progress and a jump button. SelectHandler makes this the
 * player's title and sends notifications so other rows can redraw, and DoJump buys the title with
 * the configured prize cost and marks it finished on success.
 */
using System;
using UnityEngine;

public class GetTitlesUI : MonoBehaviour
{

    int id;
    /// <summary>
    /// Bar width in pixels applied after a successful DoJump.
    /// </summary>
    public int progress_Distance = 193;//进度条的长度

    #region  --------  Unity Start  --------
    public UISprite titleIcon;//称号的ICON
    public UILabel titleDesc;//称号的描述 比如击杀怪物 大于等于50
    public UILabel titleProgress_Total;//称号的进度条上的总数值
    public UILabel titleProgress_now;//称号的进度条上的当前数值
    public UISprite titleProgress_Bar;//进度条

    public Transform titleSelectButton;
    public GameObject titleSelectGameObject;
    public UISprite titleSelectSprite;
    public GameObject titleJumpGameObject;
    public UIProgressBar progressBar;
    #endregion

    #region  ----- UnityAwake ----
    private void Start()
    {
        // Only the select button is wired here.
        UIEventListener.Get(this.titleSelectButton.gameObject).onClick += SelectHandler;
    }


    #endregion

    #region  ------ Get Set ------

    public void setId(int outId)
    {
        this.id = outId;

    }

    #endregion

    public void ChangeThisUI()
    {
        // Both lookups use id, so setId must be called first.
        AchieveModel save = PlayerSession.getInstance().GetAchieveModelById(id); // 存储的 Model
        AchieveModel config = ConfigContext.GetInstance().GetAchieveById(id); // 配置表的 Model


        titleIcon.spriteName = config.getAchieveIcon();
        titleDesc.text = config.getShowDesc();

        titleProgress_Total.text = config.getParameter().ToString();

        // Progress is read per achievement type, so titles sharing a type show the same count.
        int nowProgress = PlayerSession.getInstance().GetAchieveOldProgress(config.getAchieveType());

        if (save.IsFinish == 1)
        {
            // Finished titles show the target, not the stored progress.
            titleProgress_now.text = config.getParameter().ToString();

            //设置Progress_sprite的长度为图片长度 
            this.progressBar.value = 1;

            this.titleProgress_Bar.gameObject.SetActive(true);
            this.titleSelectGameObject.SetActive(true);
            this.titleJumpGameObject.SetActive(false);

            // Only the row whose id equals the player's NowTitleId shows its check mark.
            if (id == PlayerSession.getInstance().PlayerInfo.NowTitleId)
            {
                //选中
                this.titleSelectSprite.gameObject.SetActive(true);
            }
            else
            {
                //未选中
                this.titleSelectSprite.gameObject.SetActive(false);
            }
        }
        else
        {
            //未点亮 其实自己进行血钻购买操作
            titleSelectGameObject.SetActive(false);
            titleJumpGameObject.SetActive(true);



            titleProgress_now.text = (nowProgress).ToString();

            // Zero progress hides the bar sprite and leaves progressBar.value unchanged.
            if (nowProgress == 0)
            {
                this.titleProgress_Bar.gameObject.SetActive(false);
            }
            else
            {
                this.titleProgress_Bar.gameObject.SetActive(true);
                // Float ratio, e.g. 25 of a target of 50 gives 0.5.
                this.progressBar.value = (nowProgress * 1.0f) / (config.getParameter());
            }


            // The prize string must have a type and a count separated by ',', or Parse or the
            // index throws here.
            string[] prizeZuStr = config.getPrize().Split(',');//prizeStr[0]表示金币或者钻石的类型，prizeStr[1]表示金币或者钻石的数量
            int itemType = int.Parse(prizeZuStr[0]);
            string count = (prizeZuStr[1]);
        }

    }


    #region  ------ Button  Handler ------

    private void JumpHandler(GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(14024);
        this.DoJump();
    }

    private void DoJump()
    {
        AchieveModel config = ConfigContext.GetInstance().GetAchieveById(id); // 配置表的 Model

        string[] prizeZuStr = config.getPrize().Split(',');//prizeStr[0]表示金币或者钻石的类型，prizeStr[1]表示金币或者钻石的数量
        int itemType = int.Parse(prizeZuStr[0]);
        int count = int.Parse(prizeZuStr[1]);

        // DoJump passes itself to Buy as the callback delegate; when Buy returns false nothing
        // below runs and the row is unchanged.
        if (BuyAndRechargeUtil.Buy(itemType, count, new BuyAndRechargeUtil.DoSMSSuccessOnceAgainPopFuc(this.DoJump)))
        {

            AlertTextModel alert = ConfigContext.GetInstance().GetAlertTextById(12009); // 称号跳转完成
            Alert.ShowSingle(alert.getText(),alert.getTime());

            AchieveModel save = PlayerSession.getInstance().GetAchieveModelById(id); // 存储的 Model

            // The type's progress is saved at the target before the title is marked finished.
            PlayerSession.getInstance().SaveAchieveTotalInfo(config.getAchieveType(), config.getParameter());
            PlayerSession.getInstance().SaveAchieveModelIsFinish(id);

            titleProgress_now.text = config.getParameter().ToString();
            // Sets the bar sprite width directly to progress_Distance, 193 by default.
            this.titleProgress_Bar.width = progress_Distance;

            this.titleProgress_Bar.gameObject.SetActive(true);
            this.titleSelectGameObject.SetActive(true);
            this.titleJumpGameObject.SetActive(false);

            // Logged as a Consume of the prize item, with the player's item count read after the
            // purchase.
            DataEyeEvent.GetInstance().VirtualMonetaryProduceStatistics(VirtualGoodsSourceStatisticalTypeEnum.Consume, VirtualMoneyReason.ChengHaoHuoQu, (VirtualMoneyEnum)itemType, count, PlayerSession.getInstance().GetItemModelById(itemType).getCount());

        }
    }
    private void SelectHandler(GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(14024);

        // Re-selecting the current title returns before anything is saved or sent.
        if (id == PlayerSession.getInstance().PlayerInfo.NowTitleId)
        {//已经选中则不做处理
            return;
        }


        AchieveModel config = ConfigContext.GetInstance().GetAchieveById(id); // 配置表的 Model

        PlayerSession.getInstance().ChangePlayerTitle(config.getShowName());

        PlayerSession.getInstance().SaveAchieveModelIsSelect(id);

        // This row only turns its own mark on; clearing the previous row's mark is left to the
        // TitlesSelectedResetUI notification.
        titleSelectSprite.gameObject.SetActive(true);
        NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.OnShowPlayerLever,null);
        NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.TitlesSelectedResetUI, null);
    }


    #endregion

}
