/*
 * Runs the pause pop-up. Each opening refreshes the score, coin and distance labels from the
 * session. Continue hides it and starts the resume countdown; Home saves the score, resets the
 * session and loads the menu.
 */
using UnityEngine;

public class PausePanel : GameBasePanel {

    public Transform continueButton;
    public Transform homeButton;
    //双倍标志
    public UISprite doubleGoldCoinSprite;
    public UISprite doubleScoreSprite;
    //带出的月光元、跑飞的呢
    public UILabel scoreLabel;
    public UILabel coldCoinLabel;
    public UILabel distanceLabel;

    void Start()
    {
        UIEventListener.Get(continueButton.gameObject).onClick += this.ContinueButtonHandler;
        UIEventListener.Get(homeButton.gameObject).onClick += this.HomeButtonButtonHandler;
    }

    void OnEnable()
    {
        UpdateScoreLabel(PlayerSession.getInstance().GetPlayScore());
        UpdateCoinGoldLabel(PlayerSession.getInstance().GetPlayGoldCoins());
        UpdateDistanceLabel(PlayerSession.getInstance().PlayDistance);
    }


    private void ContinueButtonHandler(GameObject go)
    {
        // Audio is reopened before the click sound plays.
        MusicManager.GetInstance().OpenAllAudioSource();
        MusicManager.GetInstance().PlayUIAudio(14024);
        GamePlayPanelController.getInstance().HidePopup(GamePlayPanelController.GamePlayUIPanelEnum.PausePanel);
        // The game resumes only after the countdown run by GamePlayPanelController.
        GamePlayPanelController.getInstance().StartCountDown();
    }

    private void HomeButtonButtonHandler(GameObject go)
    {

        MusicManager.GetInstance().OpenAllAudioSource();
        MusicManager.GetInstance().PlayUIAudio(14024);
        // Restored before the Invoke below, which uses scaled time and would not fire at a time
        // scale of 0.
        Time.timeScale = 1;
        PlayerSession.getInstance().heroMoveController.RestartGamePlay();
        PlayerSession.getInstance().SavePlayerMaxCountAndTotalCount(PlayerSession.getInstance().GetPlayScore());
        PlayerSession.getInstance().SavePlayerTodayHighScore(PlayerSession.getInstance().GetPlayScore());
        // Session data is reset only after the score has been saved.
        PlayerSession.getInstance().ResetSessionData();
        Invoke("LoadLevel", 0.3f);

    }

    //切换界面
    private void LoadLevel()
    {
        LoadingController.Instance.SwitchLevel("Menu", false);
    }

    public void UpdateScoreLabel(int count)
    {
        // Both double icons follow GoldCoinStep and show only when it is 2.
        if (PlayerSession.getInstance().GoldCoinStep == 2)
        {
            doubleScoreSprite.gameObject.SetActive(true);
        }
        else
        {
            doubleScoreSprite.gameObject.SetActive(false);


        }
        scoreLabel.text = count.ToString();
    }

    public void UpdateCoinGoldLabel(int count)
    {
        if (PlayerSession.getInstance().GoldCoinStep == 2)
        {
            doubleGoldCoinSprite.gameObject.SetActive(true);
        }
        else
        {
            doubleGoldCoinSprite.gameObject.SetActive(false);


        }
        coldCoinLabel.text = count.ToString();
    }

    public void UpdateDistanceLabel(int count)
    {
        distanceLabel.text = count.ToString();
    }


}
