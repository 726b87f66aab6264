/*
 * Runs the revive pop-up, where the player may revive, super-revive, open hero upgrade or close.
 * On Android both revives go through an SMS purchase whose success or failure callback continues
 * the flow; elsewhere the success handler is called directly. A successful revive grants coins,
 * hides the panel and starts a new countdown in PopViewGamePlayControl. Its CountDownHandler event
 * comes back here to revive the hero with a shield, or a shield plus super magnet. Closing leads
 * to the gold box, settlement or risk-level result.
 */
using UnityEngine;
using System.Collections;

public class NewRelivePanel : MonoBehaviour {


    public Transform reliveButton;
    public Transform superReliveButton;
    public GameObject heroUpgradeButton;
    public Transform closeButton;
    public UILabel countDownLabel;
    public UILabel reliveLabel;

    //ios上没有sms。因此显示着两行。
    public GameObject continueGameTipsForIOS;
    public GameObject superReliveGameTipsForIOS;

    /// <summary>
    /// Set on revive and cleared on each enable; TimeCountDown jumps to game over only while it is
    /// false.
    /// </summary>
    bool isRelieved;

    void Start()
    {

        
        UIEventListener.Get(reliveButton.gameObject).onClick += this.ReliveButtonHandler;
        UIEventListener.Get(superReliveButton.gameObject).onClick += this.SuperReliveButtonHandler;
        UIEventListener.Get(heroUpgradeButton).onClick += this.HeroUpgradeButtonHandler;
        UIEventListener.Get(closeButton.gameObject).onClick += this.CloseButtonHandler;
        // Subscribed once in Start, so the handler still fires while the panel is inactive after a
        // revive.
        PopViewGamePlayControl.getInstance().CountDownHandler += NewRelivePanel_CountDownHandler;
        reliveLabel.text = "复活";


    }
    public void playHelpVoice()
    {
        MusicManager.GetInstance().PlayUIAudio(14066);
    }
    // Use this for initialization
    void OnEnable()
    {
        continueGameTipsForIOS.SetActive(false);
        superReliveGameTipsForIOS.SetActive(false);
        isRelieved = false;

    }

    IEnumerator TimeCountDown(int count)
    {

        float endTime = 0;
        countDownLabel.text = endTime.ToString();
        while (endTime < count)
        {
            endTime += Time.deltaTime;
            countDownLabel.text = (count - Mathf.FloorToInt(endTime)).ToString();
            yield return null;
        }

        if (!isRelieved)
        {

            JumpToGameOverPanel();
        }
    }

    private void HeroUpgradeButtonHandler(GameObject go)
    {
        // Each button first cancels any pending Invoke of playHelpVoice on this component.
        CancelInvoke("playHelpVoice");
        MusicManager.GetInstance().PlayUIAudio(14024);
        PopViewGamePlayControl.getInstance().ShowUpgradePop();
    }
    private void ReliveButtonHandler(GameObject go)
    {
        CancelInvoke("playHelpVoice");
        MusicManager.GetInstance().PlayUIAudio(14024);
        // Android pauses the game during the purchase; other platforms revive at once.
        if (Application.platform == RuntimePlatform.Android)
        {
            GamePlay.main.GamePause(true);
            MusicManager.GetInstance().PlayUIAudio(14024);
            AndroidSDKManager.GetInstance().SMSBuyItems(SMSItemType.RELIVE, SMSRelieveSuccess, SMSRelieveFail, 0);
        }
        else
        {
            SMSRelieveSuccess(0);
        }

    }

    private void SuperReliveButtonHandler(GameObject go)
    {
        CancelInvoke("playHelpVoice");
        MusicManager.GetInstance().PlayUIAudio(14024);
        if (Application.platform == RuntimePlatform.Android)
        {
            GamePlay.main.GamePause(true);
            MusicManager.GetInstance().PlayUIAudio(14024);
            AndroidSDKManager.GetInstance().SMSBuyItems(SMSItemType.SUPER_RELIVE, SMSSuperRelieveSuccess, SMSRelieveFail, 0);
        }
        else
        {
            SMSSuperRelieveSuccess(0);
        }
    }

    //复活特权
    public void SMSRelieveSuccess(int nullId)
    {
        HTLController.main.CanelWalkHTL();
        StartCoroutine("ReadyRelive", false);
        // On risk level 0 the 1000 coins go to the session; any other level saves them as the gold
        // coin item.
        if (RiskLevelController.GetInstance().NowRiskLevelId == 0)
        {
            PlayerSession.getInstance().setGoldCoins(1000);
        }
        else
        {
            BuyAndRechargeUtil.SaveItem(PlayerSession.getInstance().GoldCoinItemId, 1000);
        }
        DataEyeEvent.GetInstance().ContinueGameTimes();
        // The settlement screen reports runs with more than one revive from this counter.
        PlayerSession.getInstance().IsReviveTimes++;

        MusicManager.GetInstance().OpenAllAudioSource();

    }
    //超级复活特权
    public void SMSSuperRelieveSuccess(int nullId)
    {
        HTLController.main.CanelWalkHTL();
        StartCoroutine("ReadyRelive", true);
        PlayerSession.getInstance().setGoldCoins(1000);
        DataEyeEvent.GetInstance().SuperReviveTimes();
        PlayerSession.getInstance().IsReviveTimes++;

        MusicManager.GetInstance().OpenAllAudioSource();

    }
    public void SMSRelieveFail(int nullId)
    {
        // Restores time scale and audio after the pause; the panel is left open so the player can
        // choose again.
        Time.timeScale = 1;
        MusicManager.GetInstance().OpenAllAudioSource();

        Debug.Log("SMS Relive false ");
    }

    /// <summary>
    /// Runs synchronously up to its yield when started, so the panel is hidden and the hero reset
    /// in the same call. Deactivating the panel stops the coroutine, which has nothing after the
    /// yield.
    /// </summary>
    IEnumerator ReadyRelive(bool isSuperRelive)
    {
        isRelieved = true;
        this.gameObject.SetActive(false);
        PlayerSession.getInstance().heroController.ReleaseSkill(GameAssetPool.ReliveSkillId);
        PlayerSession.getInstance().heroController.DistroyBossItem();
        PlayerSession.getInstance().heroMoveController.RestartGamePlay();
        PlayerSession.getInstance().heroMoveController.Reset();
        PopViewGamePlayControl.getInstance().StartNewCountDown(isSuperRelive);


        yield return null;

    }

    void NewRelivePanel_CountDownHandler(bool isSuperRelive)
    {
        // True picks super revive, which adds the super magnet to the shield.
        if (isSuperRelive)
        {
            SuperRelive();
        }
        else
        {
            Relive();
        }
    }

    void Relive()
    {
        PlayerSession.getInstance().heroController.heroLiveStatus = HeroLiveStatus.Live;
        PlayerSession.getInstance().heroController.ReleaseSkill(GameAssetPool.ShieldSkillId);

        GamePlay.main.PlayHeroRun();
    }

    void SuperRelive()
    {
        PlayerSession.getInstance().heroController.ReleaseSkill(GameAssetPool.ShieldSkillId);

        PlayerSession.getInstance().heroController.heroLiveStatus = HeroLiveStatus.Live;
        PlayerSession.getInstance().heroController.ReleaseSkill(GameAssetPool.SuperMagnetSkillId);
        GamePlay.main.PlayHeroRun();
    }

    private void CloseButtonHandler(GameObject go)
    {
        CancelInvoke("playHelpVoice");
        MusicManager.GetInstance().PlayUIAudio(14024);
        JumpToGameOverPanel();


    }

    //跳转到gameover界面
    private void JumpToGameOverPanel()
    {

        // Risk level 0 shows the gold box first if at least one was collected, otherwise the
        // settlement. Other levels finish unless in a boss war, then show the risk-level result.
        // The walk stops in every case.
        if (RiskLevelController.GetInstance().NowRiskLevelId == 0)
        {
            if (PlayerSession.getInstance().GetGoldBoxCount() >= 1)
            {
                PlayerSession.getInstance().goldBoxController.ShowGoldBoxGameObjcet();
            }
            else
            {
                PopViewGamePlayControl.getInstance().CloseRevivePop();
                PopViewGamePlayControl.getInstance().ShowSettlementPop();

            }
        }
        else
        {
            if (RiskLevelController.GetInstance().nowRiskLevelType != RiskLevelType.BossWar)
            {
                RiskLevelController.GetInstance().SelletFinish();
            }

            PopViewGamePlayControl.getInstance().ShowOrCloseReliveRiskLevel(false);
            PopViewGamePlayControl.getInstance().ShowRiskLevelPop();
        }
        HTLController.main.StopWalkHTL();
    }
}
