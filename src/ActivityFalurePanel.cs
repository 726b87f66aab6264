/*
 * Runs the activity failure panel, with a retry button and a home button. Each time the panel is
 * enabled it plays a voice clip if the player has voice turned on. Each button unpauses play,
 * restores Time.timeScale and updates PlayerSession before asking LoadingController to switch
 * scenes. Retry reloads "PlayGame" with the same activity and hero. Home saves the score and then
 * loads "Menu" after a short delay.
 */
using UnityEngine;

public class ActivityFalurePanel : MonoBehaviour {

    public Transform homeButton;
    public Transform onceAgainButton;

    /// <summary>
    /// Click handlers are added once in Start; OnEnable replays the voice every time the panel is
    /// shown again.
    /// </summary>
    void Start()
    {
        UIEventListener.Get(homeButton.gameObject).onClick += HomeButtonButtonHandler;
        UIEventListener.Get(onceAgainButton.gameObject).onClick += OnceAgainButtonHandler;
    }

    void OnEnable()
    {
        PlayVoice();
    }

    private void OnceAgainButtonHandler(GameObject go) 
    {
        MusicManager.GetInstance().PlayUIAudio(14025);
        // The activity id is read before the two session resets and written back after them, so
        // the retry stays in the same activity whatever the resets do.
        var tempId = PlayerSession.getInstance().NowActivityId;
        GamePlay.main.GamePause(false);
        Time.timeScale = 1;
        PlayerSession.getInstance().PlayGameTimes += 1;
        // Converts the hero's order to an index. For example, order 3 becomes CurrentHeroIndex 2.
        PlayerSession.getInstance().CurrentHeroIndex = ConfigContext.GetInstance().GetHeroByID(PlayerSession.getInstance().selectHeroId).getOrder() - 1;
        // Moves the LoadingData object to the scene root before the level switch.
        GameObject.Find("LoadingData").transform.parent = null;
        PlayerSession.getInstance().ResetSessionData();
        PlayerSession.getInstance().ResetDataInStarNewGame();
        PlayerSession.getInstance().NowActivityId = tempId;
        SpecialSkillController.GetInstance().ChangeActiveSkill(PlayerSession.getInstance().selectHeroId);
        LoadingController.Instance.SwitchLevel("PlayGame", false);
        DataEyeEvent.GetInstance().EverydayEnterBossLevelTimes();
    }

    private void HomeButtonButtonHandler(GameObject go)
    {
        GamePlay.main.GamePause(false);
        MusicManager.GetInstance().PlayUIAudio(14024);
        PlayerSession.getInstance().IsFromGamePlayToMainMenu = true;
        // Time scale is set back to 1 before the Invoke below, because Invoke runs on scaled time
        // and would never fire at a scale of 0.
        Time.timeScale = 1;
        PlayerSession.getInstance().heroMoveController.RestartGamePlay();
        // The score is saved before ResetSessionData runs, so it is read while the session still
        // holds it.
        PlayerSession.getInstance().SavePlayerMaxCountAndTotalCount(PlayerSession.getInstance().GetPlayScore());
        PlayerSession.getInstance().ResetSessionData();
        Invoke("LoadLevel", 0.3f);
    }

    void LoadLevel()
    {
        LoadingController.Instance.SwitchLevel("Menu", false);
    }

    public void PlayVoice()
    {
        // The voice clip plays only when IsPlayVoice is exactly 1.
        if (PlayerSession.getInstance().PlayerInfo.IsPlayVoice == 1)
        {
            var clip = GameAssetPool.GetInstance().GetAudioClip(14047);
            MusicManager.GetInstance().PlayAudio(clip);
        }
    }
}
