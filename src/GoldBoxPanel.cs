/*
 * Runs the lucky-draw box panel. In the GamePlay scene a tap spends a gold box, in the Free scene
 * it pays the draw price, and otherwise it opens directly. ReadyOpenGoldBox asks
 * BuyAndRechargeUtil for a prize; the callback, OpenGoldBox, fills the prize labels and starts the
 * cover animation. OpenGoldBoxFinish then reveals the prize and lowers the box, and
 * DownGoldBoxFinish settles time scale, counters and flags. isNowOpenGoldBox blocks taps during an
 * opening, and isOpenGoldBoxOver turns the next GamePlay tap into closing the panel.
 */
using UnityEngine;

public class GoldBoxPanel : MonoBehaviour
{
    public GameObject gesture;
    public Transform openGoldBoxButton;
    public GameObject goldBoxGameObject;
    public UILabel noticeLabel;
    public UILabel goldBoxCountLabel;
    public bool isNowOpenGoldBox;
    public OpenGoldBoxSence openGoldBoxSence = OpenGoldBoxSence.GamePlay;
    private bool isOpenGoldBoxOver;
    public GameObject prizeGameObjcet;
    public GameObject prizeListGameObjcet;
    public UILabel prizeGetNumberAndNameLabel;
    public UILabel prizeDescLabel;
    /// <summary>
    /// The price is read once, when the panel is created.
    /// </summary>
    private int openGoldBoxPrice = MyParameter.luckDrawPrice;
    public bool isInGamePlaySence = true;
    private GoldBoxOpen openScript;

    /// <summary>
    /// Set only by OutSideReadyOpenGoldBox, and cleared after it runs once.
    /// </summary>
    private CloseGoldBoxWhenOpenFinish myCloseGoldBoxWheneFinish;

    void Awake() {
        openScript = goldBoxGameObject.GetComponent<GoldBoxOpen>();    
    }

    void Start() {
        if (openGoldBoxSence != OpenGoldBoxSence.Free)
        {
            UIEventListener.Get (openGoldBoxButton.gameObject).onClick += OpenGoldBoxHandler;  
        }
    }

    void OnEnable() {
        if (openGoldBoxSence == OpenGoldBoxSence.GamePlay && goldBoxCountLabel != null) {
            goldBoxCountLabel.text = PlayerSession.getInstance().GetGoldBoxCount().ToString();
        }
        // Rebuilds the icon-to-prize map and hides every prize model before any prize can be
        // shown.
        prizeListGameObjcet.GetComponent<GoldBoxPrizeList>().AddGameIntoDic();
        prizeListGameObjcet.GetComponent<GoldBoxPrizeList>().CloseAllPrize();
        goldBoxGameObject.SetActive(true);
        prizeGameObjcet.SetActive(false);
        openScript.ResetGoldBox();
        // The tutorial gesture appears only in the Free scene, until the first draw is recorded.
        if (openGoldBoxSence == OpenGoldBoxSence.Free && PlayerSession.getInstance().PlayerInfo.IsFinishNonComuplsoryLuckDraw == 0)
        {
            this.gesture.SetActive(true);
        }
    }

    
    private void OpenGoldBoxHandler(GameObject go) {
        MusicManager.GetInstance().PlayUIAudio(14024);
        MusicManager.GetInstance().PlayUIAudio(14024);
        if (PlayerSession.getInstance().PlayerInfo.IsFinishNonComuplsoryLuckDraw == 0)
        {
            PlayerSession.getInstance().SaveFinishNonComuplsoryLuckDraw();
            if (gesture != null)
            {
                this.gesture.SetActive(false);
            }
        }
        // After the last box in GamePlay, a tap closes the revive pop, opens settlement and
        // restores the game cameras.
        if (isOpenGoldBoxOver) {
            if (openGoldBoxSence == OpenGoldBoxSence.GamePlay) {
                PopViewGamePlayControl.getInstance().CloseRevivePop();
                PopViewGamePlayControl.getInstance().ShowSettlementPop();
                PlayerSession.getInstance().goldBoxController.HideGoldBoxGameObjcet();
            } else if (openGoldBoxSence == OpenGoldBoxSence.Free) {
                
            }
        } else {
            // Taps during an opening are ignored.
            if (isNowOpenGoldBox) {
                return;
            }
            if (openGoldBoxSence == OpenGoldBoxSence.GamePlay) {
                // One box is removed before the draw starts.
                PlayerSession.getInstance().SetGoldBoxCount(-1);
                ReadyOpenGoldBox();
            } else if (openGoldBoxSence == OpenGoldBoxSence.Free) {
                // If the purchase fails, nothing opens and no flag changes.
                if (BuyAndRechargeUtil.Buy(MyParameter.luckDrawCostId, openGoldBoxPrice, null)) {
                    DataEyeEvent.GetInstance().VirtualMonetaryProduceStatistics(VirtualGoodsSourceStatisticalTypeEnum.Consume, VirtualMoneyReason.LuckDraw, 
                                                                                (VirtualMoneyEnum)MyParameter.luckDrawCostId, openGoldBoxPrice, PlayerSession.getInstance().GetItemModelById(MyParameter.luckDrawCostId).getCount());
                    ReadyOpenGoldBox();
                } else {
                    return;
                }
            } else {
                ReadyOpenGoldBox();
            }
        }
    }

    public delegate void CloseGoldBoxWhenOpenFinish();

    public void ReadyOpenGoldBox() {
        isNowOpenGoldBox = true;
        goldBoxGameObject.SetActive(true);
        prizeGameObjcet.SetActive(false);
        openScript.ResetGoldBox();
        RandomLuckDraw();
        // Daily draw task 49020 advances only for Free-scene draws. While condition 1 is 1, the
        // counter rises by one. When it reaches condition 2, the task is saved as finished and the
        // counter is set to -1, which stops further counting. Example: with condition 2 of 3, a
        // counter of 2 becomes 3 and finishes the task.
        if (openGoldBoxSence == OpenGoldBoxSence.Free && PlayerSession.getInstance().GetCustomList() != null && PlayerSession.getInstance().GetCustomList().Count > 0)
        {
            if (PlayerSession.getInstance().GetCustomById(49020).getCondiction1() == 1 && PlayerSession.getInstance().GetLuckDraw_EveryDay_LuckDrawTimes_Reward() != -1)
            {
                PlayerSession.getInstance().SaveLuckDraw_EveryDay_LuckDrawTimes_Reward(PlayerSession.getInstance().GetLuckDraw_EveryDay_LuckDrawTimes_Reward() + 1);
            }
            if (PlayerSession.getInstance().GetLuckDraw_EveryDay_LuckDrawTimes_Reward() >= PlayerSession.getInstance().GetCustomById(49020).getCondiction2())
            {
                PlayerSession.getInstance().saveCustomData_Finished(PlayerSession.getInstance().GetCustomById(49020));
                PlayerSession.getInstance().SaveLuckDraw_EveryDay_LuckDrawTimes_Reward(-1);
            }
        }
        
    }

    /// <summary>
    /// Opens a box without charging and without touching the counters or isNowOpenGoldBox. The
    /// callback runs when the box finishes lowering, and only in the Free scene.
    /// </summary>
    public void OutSideReadyOpenGoldBox(CloseGoldBoxWhenOpenFinish finishFuc) {
		myCloseGoldBoxWheneFinish = finishFuc;
        goldBoxGameObject.SetActive(true);
        prizeGameObjcet.SetActive(false);
        if (openScript == null) {
            openScript = goldBoxGameObject.GetComponent<GoldBoxOpen>();    
        }
        openScript.ResetGoldBox();
        RandomLuckDraw();
    }

    private void RandomLuckDraw() {
        BuyAndRechargeUtil.RandomLuckDrawPrize(OpenGoldBox);
    }

    private void OpenGoldBox(int id) {
        prizeGameObjcet.SetActive(false);
        LuckDrawModel luckDrawModel = ConfigContext.GetInstance().GetLuckDrawModelById(id);
        ItemModel itemModel = ConfigContext.GetInstance().GetItemById(luckDrawModel.getPrizeItemId());
        // The item's icon name is the key GoldBoxPrizeList uses to pick which prize model to show.
        prizeListGameObjcet.GetComponent<GoldBoxPrizeList>().ShowOnePrizeByKey(itemModel.getIcon());
        prizeGetNumberAndNameLabel.text = luckDrawModel.getName();
        prizeDescLabel.text = luckDrawModel.getPrizeUseDesc();
        openScript.OpenGoldBoxAnimation(OpenGoldBoxFinish);
    }

    private void OpenGoldBoxFinish() {
        prizeGameObjcet.SetActive(true);
        openScript.DownGoldBoxAnimation(DownGoldBoxFinish);
    }

    /// <summary>
    /// In GamePlay, time resumes and the count label refreshes; with no boxes left, the panel is
    /// marked over and shows a continue prompt. In Free, the game pauses when inside gameplay and
    /// otherwise runs, and the one-shot callback fires. In any scene, the busy flag is then cleared
    /// and one draw counts toward the achievement.
    /// </summary>
    private void DownGoldBoxFinish() {
        goldBoxGameObject.SetActive(false);
        if (openGoldBoxSence == OpenGoldBoxSence.GamePlay) {
            Time.timeScale = 1;
            if (goldBoxCountLabel != null) {
                goldBoxCountLabel.text = PlayerSession.getInstance().GetGoldBoxCount().ToString();
            }
            if (PlayerSession.getInstance().GetGoldBoxCount() < 1) {
                isOpenGoldBoxOver = true;
                if (noticeLabel != null) {
                    noticeLabel.text = "点击任意位置继续";
                }
            }
        } else if (openGoldBoxSence == OpenGoldBoxSence.Free) {
            if (isInGamePlaySence) {
                Time.timeScale = 0;   //游戏暂停
            } else {
                Time.timeScale = 1f;
            }
            if (myCloseGoldBoxWheneFinish != null) {
                this.myCloseGoldBoxWheneFinish();
                myCloseGoldBoxWheneFinish = null;
            }
        }
        isNowOpenGoldBox = false;
        AchievementController.getInstance().ChangeLuckDrawTimesAchieve(1);
    }
}
