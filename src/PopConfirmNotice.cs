/*
 * Confirm dialog for leaving gameplay: Close just hides it, and Confirm resets game state and then
 * loads the Menu scene 0.3 s later. The reset depends on the mode. With NowRiskLevelId 0 it saves
 * the run's score, clears session data and reports revive counts; otherwise it resets the risk
 * level controller and detaches and resets the music object.
 */
using UnityEngine;

public class PopConfirmNotice : MonoBehaviour 
{
    public GameObject ConfirmButton;
    public GameObject CloseButton;
    public UILabel tipsLabel;

	// Use this for initialization
	void Start () 
    {
        // Handlers are assigned with =, replacing any onClick delegates already on these buttons.
        UIEventListener.Get(ConfirmButton).onClick = HomeButtonHandler;
        UIEventListener.Get(CloseButton).onClick = CloseButtonHandler;
	}

    private void CloseButtonHandler(GameObject go)
    {
        this.gameObject.SetActive(false);
    }

    private void HomeButtonHandler(GameObject go)
    {
        if (RiskLevelController.GetInstance().NowRiskLevelId == 0)
        {
            PlayerSession.getInstance().IsFromGamePlayToMainMenu = true;
            MusicManager.GetInstance().OpenAllAudioSource();           
            MusicManager.GetInstance().PlayUIAudio(14024);
            // Time.timeScale goes back to 1 in both branches; Invoke below runs on scaled time, so
            // at a scale of 0 LoadLevel would never fire.
            Time.timeScale = 1;

            PlayerSession.getInstance().heroMoveController.RestartGamePlay();

            PlayerSession.getInstance().SavePlayerMaxCountAndTotalCount(PlayerSession.getInstance().GetPlayScore());
            //保存玩家最高分
            PlayerSession.getInstance().SavePlayerTodayHighScore(PlayerSession.getInstance().GetPlayScore());
            PlayerSession.getInstance().ResetSessionData();

            DataEyeEvent.GetInstance().BackHomeOnPausePopPlayerCount();

            //统计复活次数
            if (PlayerSession.getInstance().IsReviveTimes > 1)
            {
                DataEyeEvent.GetInstance().ContinueUseReviveTimes(PlayerSession.getInstance().IsReviveTimes);
            }
            PlayerSession.getInstance().IsReviveTimes  = 0;
        }
        else
        {
            //在风险模式  充值高潮回主菜单
            RiskLevelController.GetInstance().ResetData();
            RiskLevelController.GetInstance().NowRiskLevelId = 0;
            RiskLevelController.GetInstance().isFromGameplayToMenu = true;
            Time.timeScale = 1;
            MusicManager.GetInstance().PlayUIAudio(14024);

            MusicManager.GetInstance().GetMusicGameObject().transform.parent = null;

            MusicManager.GetInstance().GetMusicGameObject().transform.position = Vector3.zero;

            MusicManager.GetInstance().GetMusicGameObject().transform.rotation = Quaternion.identity;

            MusicManager.GetInstance().GetMusicGameObject().transform.localScale = Vector3.zero;
        }

        Invoke("LoadLevel", 0.3f);
    }

    private void LoadLevel()
    {
        LoadingController.Instance.SwitchLevel("Menu", false);

    }
}
