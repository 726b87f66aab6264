/*
 * Drives one daily quest row. ChangeUI fills the icon, texts, progress bar and prize slots from a
 * saved-progress model and a config model, and keeps the config Id for the click handler. Clicking
 * the prize button grants each configured prize, logs it to DataEyeEvent, marks the quest claimed,
 * resets the other unclaimed quests, saves the list and refreshes any open quest panels. When
 * SetFlyEndPoint has been called first, the claim also flies flyIcon to that point with the
 * panel's clipping switched off; HideFlyIcon or OnDestroy switches clipping back to SoftClip.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using P31RestKit;

public class DailyQuestUI : MonoBehaviour
{
    /// <summary>
    /// Set by ChangeUI from the config model; GetPrizeHandler looks the quest up by it, so ChangeUI
    /// must run before the button can be clicked.
    /// </summary>
    int id;

    #region  --------  Unity Start  --------
    public UISprite dailyQuestIcon;  //每日任务的icon
    public UILabel dailyQuestName;   //每日任务的名称
    public UILabel dailyQuestFinishDesc; //每日任务的完成描述

    public UISprite progress_Sprite; //进度标签的sprite
    public UILabel progress_NowCount;// 进度的数值的当前的数值
    public UILabel progress_TotalCount;// 进度的数值的最大的数值


    /// <summary>
    /// Filled in the order the prize dictionary enumerates; each array needs at least as many
    /// entries as the quest has prizes, or indexing throws.
    /// </summary>
    public UISprite[] prize_Icon; //奖励的icon，目前是两个
    public UILabel[] prize_Count; //奖励的数值,目前是两个
    public Transform prize_Button; 
    public GameObject prize_BlackGameObjcet;
    public GameObject prize_GameObjcet;  //领取奖励的Button
    public GameObject prize_HaveGetObjcet;

    public UIProgressBar progressBar;

    public UISprite flyIcon;

    public int progress_TotalDistance = 230;

    #endregion

    private void Start()
    {
        UIEventListener.Get(prize_Button.gameObject).onClick += GetPrizeHandler;

    }

    public void ChangeUI(DailyQusetModel pModel, DailyQusetModel cModel)
    {
        // Stored before any widget checks, so the click handler gets the right quest even if some
        // labels are unassigned.
        id = cModel.Id;
        if (dailyQuestIcon != null)
        {
            dailyQuestIcon.spriteName = cModel.getIcon();
        }

        if (dailyQuestName != null)
        {
            dailyQuestName.text = cModel.getName();
        }

        if (dailyQuestFinishDesc != null)
        {
            dailyQuestFinishDesc.text = cModel.getDesc();
        }

        if (progress_TotalCount != null)
        {
            progress_TotalCount.text = cModel.getTotal().ToString();
        }

        // The whole progress display is skipped unless all three widgets are assigned.
        if (progress_NowCount != null && progress_Sprite != null && progressBar != null)
        {
            int nowProgress = pModel.Progress;
            // Zero progress hides the bar sprite entirely rather than drawing an empty bar.
            if (nowProgress == 0)
            {
                this.progress_NowCount.text = "0";
                this.progressBar.value = 0;
                this.progress_Sprite.gameObject.SetActive(false);

            }
            else if (pModel.IsFinish == 1)
            {
                // A finished quest shows the configured total, not the stored progress, so the
                // label and bar read full whatever Progress holds.
                progress_NowCount.text = cModel.getTotal().ToString();
                progress_Sprite.gameObject.SetActive(true);

                this.progressBar.value = 1;
            }
            else
            {
                progress_NowCount.text = nowProgress.ToString();
                progress_Sprite.gameObject.SetActive(true);
                // Float ratio of progress to total, e.g. 3 of 10 gives 0.3.
                this.progressBar.value = (nowProgress * 1.0f) / cModel.getTotal();
            }

        }


        // Three states: finished and unclaimed shows the claim button; finished and claimed hides
        // both buttons and leaves prize_HaveGetObjcet as it was (GetPrizeHandler is what turns it
        // on); anything else shows the blacked-out button.
        if (pModel.IsFinish == 1 && pModel.IsGetPrize == 0)
        {
            this.prize_GameObjcet.SetActive(true);
            this.prize_HaveGetObjcet.SetActive(false);
            this.prize_BlackGameObjcet.SetActive(false);
        }
        else if (pModel.IsFinish == 1 && pModel.IsGetPrize == 1)
        {
            this.prize_GameObjcet.SetActive(false);
            this.prize_BlackGameObjcet.SetActive(false);
        }
        else
        {
            this.prize_BlackGameObjcet.SetActive(true);
            this.prize_GameObjcet.SetActive(false);
            this.prize_HaveGetObjcet.SetActive(false);
        }

        Dictionary<int, int> prizeDic = cModel.getPrizeDic();
        int index = 0;
        foreach (KeyValuePair<int, int> pair in prizeDic)
        {
            ItemModel itemModel = ConfigContext.GetInstance().GetItemById(pair.Key);
            this.prize_Icon[index].spriteName = itemModel.getIcon();
            if (flyIcon != null)
            {
                // Overwritten for each prize, so flyIcon ends up showing the last prize's icon.
                flyIcon.spriteName = itemModel.getIcon();
            }
            

            this.prize_Count[index].text = pair.Value.ToString();
            index++;
        }


    }

    private void GetPrizeHandler(GameObject go)
    {
        // Prizes come from the config model for id, not from the saved model passed to ChangeUI.
        DailyQusetModel thisModel = ConfigContext.GetInstance().GetDailyQuestModelById(id);

        Dictionary<int, int> prizeDic = thisModel.getPrizeDic();
        foreach (KeyValuePair<int, int> pair in prizeDic)
        {
            BuyAndRechargeUtil.SaveItem(pair.Key, pair.Value);
            DataEyeEvent.GetInstance().ItemStatistics(ItemStatisticalWayEnum.Get, (ItemTypeStaticEnum)pair.Key, string.Empty, pair.Value, 1, VirtualMoneyEnum.Star, ItemStatisticalReasonEnum.DailyDuty);
            // The last argument is the player's item count read after SaveItem, so it already
            // includes this reward.
            DataEyeEvent.GetInstance().VirtualMonetaryProduceStatistics(VirtualGoodsSourceStatisticalTypeEnum.Produce, VirtualMoneyReason.DailyDuty, (VirtualMoneyEnum)pair.Key, pair.Value, PlayerSession.getInstance().GetItemModelById(pair.Key).getCount());
        }

        // Marks this quest claimed before the loop below, which skips it by Id.
        DailyQuestController.GetInstance().ChangeDailyQuestIsGetById(this.id);
        List<DailyQusetModel> list = PlayerSession.getInstance().GetDailyQuest3List();

        // Every other quest that has not been claimed gets Progress and IsFinish set to 0; quests
        // already claimed keep their state.
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].Id == this.id)
                continue;

            //这儿主要是防止以后的中间版本 玩家已经有了新的改动了，可以把原来已经全部领取的也能再次领取
            if (list[i].IsGetPrize == 0)
            {
                list[i].IsFinish = 0;
                list[i].Progress = 0;
            }
        }

        // Saved only after the claim mark and the resets, so both are persisted together.
        DailyQuestController.GetInstance().SaveDailyQuestList();
        // Each panel is refreshed only if an instance currently exists.
        if (DailyQuestPanel.GetInstance())
        {
            DailyQuestPanel.GetInstance().UpdateModel();
        }
        if (PausePop.GetInstance())
        {
            PausePop.GetInstance().UpdateModel();
        }

        prize_HaveGetObjcet.SetActive(true);
        prize_GameObjcet.SetActive(false);
        // parentTransform is set only by SetFlyEndPoint, so rows that never got it claim without
        // animation.
        if (parentTransform != null)
        {
            FlyAnimation();
        }

        //限时红点判断
        PlayerSession.getInstance().TipEverydayDutyTimes--;
        // The counter drops by one per claim; once it reaches zero or below, the daily duty red
        // point is turned off in the pop-up control and the main menu re-runs ShowRedPoint.
        if(PlayerSession.getInstance().TipEverydayDutyTimes <= 0)
        {
            if (MainMenuPanel.main != null)
            {
                MainMenuPanel.main.ShowRedPoint();
            }

            if (PopViewCloseControl.GetInstance() != null)
            {
                PopViewCloseControl.GetInstance().EverydutyRedPoint(false);
            }
        }

    }
 

    #region  --------  Fly Animation  --------
    /// <summary>
    /// These three fields are filled by SetFlyEndPoint and read by FlyAnimation, HideFlyIcon and
    /// OnDestroy.
    /// </summary>
    Vector3 flyEndPoint = Vector3.zero;
    Transform parentTransform;
    UIPanel thisFlyPanel;
    /// <summary>
    /// 设置飞行结束后的位置 用于播放动画
    /// </summary>
    public void SetFlyEndPoint(Vector3 endPoint,Transform parentPoint,UIPanel flyPanel)
    {
        this.flyEndPoint = endPoint;
        this.parentTransform = parentPoint;
        thisFlyPanel = flyPanel;
    }

    /// <summary>
    /// 飞行动画 
    /// </summary>
    public void FlyAnimation()
    {
        // Cancels a pending hide so a second claim within 0.6 s is not cut short by the first
        // one's timer.
        CancelInvoke("HideFlyIcon");
        // Reparented so the tween's end point is interpreted in parentTransform's local space.
        flyIcon.gameObject.transform.parent = this.parentTransform;

        // Clipping is off during the flight so the icon stays visible outside the panel's area;
        // HideFlyIcon restores it.
        thisFlyPanel.clipping = UIDrawCall.Clipping.None;

        flyIcon.gameObject.SetActive(false);
        flyIcon.gameObject.SetActive(true); // 设置为active 从本身开始

        TweenPosition.Begin(this.flyIcon.gameObject, 0.5f, flyEndPoint);

        // 0.6 s is just past the 0.5 s tween, so the icon is hidden after it arrives.
        Invoke("HideFlyIcon", 0.6f);
    }



    /// <summary>
    /// 设置飞行的图片为false
    /// </summary>
    private void HideFlyIcon()
    {
        this.flyIcon.gameObject.SetActive(false); // 飞完后设置为false

        thisFlyPanel.clipping = UIDrawCall.Clipping.SoftClip;
    }

    /// <summary>
    /// 行被销毁时，如果隐藏还未执行，则立即隐藏飞行图片并恢复裁剪
    /// </summary>
    private void OnDestroy()
    {
        // If no hide is pending, HideFlyIcon has already run and restored clipping, so there is
        // nothing to undo.
        if (!IsInvoking("HideFlyIcon"))
        {
            return;
        }
        if (flyIcon != null)
        {
            this.flyIcon.gameObject.SetActive(false);
        }
        if (thisFlyPanel != null)
        {
            thisFlyPanel.clipping = UIDrawCall.Clipping.SoftClip;
        }
    }
    #endregion


}
