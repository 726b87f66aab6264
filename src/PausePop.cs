/*
 * Drives the pause popup: its buttons lead to a confirmation panel, the shop popup or resuming
 * play, and each time it is enabled it rebuilds the daily-quest area. UpdateModel walks today's
 * quests and shows just one of them, the first whose prize is unclaimed or the last one when all
 * are claimed. HomeButtonHandler saves or resets run state according to
 * RiskLevelController.NowRiskLevelId and then loads the Menu scene after a short delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PausePop : MonoBehaviour {

    public GameObject homeButton;
    public GameObject superMaketButton;
    public GameObject continueGameButton;
    public GameObject confirmpanel;

    public Transform panelParent;

    public GameObject dailyQuestPrefab;

    public GameObject congratulations;
    public UILabel finishcount;

    private static PausePop _instance;

    public static PausePop GetInstance()
    {
        return _instance;
    }

    void Awake()
    {
        // The home button only opens confirmpanel; HomeButtonHandler does the actual return.
        UIEventListener.Get(homeButton).onClick += PopConfirmHomeHandler;
        UIEventListener.Get(superMaketButton).onClick += SuperMaketButtonHandler;
        UIEventListener.Get(continueGameButton).onClick += ContinueGameButtonHandler;
        _instance = this;
    }

    void PopConfirmHomeHandler(GameObject go)
    {
        confirmpanel.SetActive(true);
    }
    void HomeButtonHandler(GameObject go)
    {
        // A risk level id of 0 is handled as a normal run, with scores saved and session data
        // reset; any other id resets only the risk-level state.
        if (RiskLevelController.GetInstance().NowRiskLevelId == 0)
        {
            PlayerSession.getInstance().IsFromGamePlayToMainMenu = true;
            MusicManager.GetInstance().OpenAllAudioSource();
            MusicManager.GetInstance().PlayUIAudio(14024);
            Time.timeScale = 1;
            PlayerSession.getInstance().heroMoveController.RestartGamePlay();
            PlayerSession.getInstance().SavePlayerMaxCountAndTotalCount(PlayerSession.getInstance().GetPlayScore());
            PlayerSession.getInstance().SavePlayerTodayHighScore(PlayerSession.getInstance().GetPlayScore());
            
            PlayerSession.getInstance().ResetSessionData();
            DataEyeEvent.GetInstance().BackHomeOnPausePopPlayerCount();
            // The revive count is reported only when above 1, and is cleared to 0 either way.
            if (PlayerSession.getInstance().IsReviveTimes > 1)
            {
                DataEyeEvent.GetInstance().ContinueUseReviveTimes(PlayerSession.getInstance().IsReviveTimes);
            }
                PlayerSession.getInstance().IsReviveTimes = 0;

            
        }
        else
        {
            RiskLevelController.GetInstance().ResetData();
            RiskLevelController.GetInstance().NowRiskLevelId = 0;
            RiskLevelController.GetInstance().isFromGameplayToMenu = true;
            MusicManager.GetInstance().PlayUIAudio(14024);
            // The music object is detached from its parent and its transform set to the origin,
            // identity rotation and zero scale.
            MusicManager.GetInstance().GetMusicGameObject().transform.parent = null;
            MusicManager.GetInstance().GetMusicGameObject().transform.position = Vector3.zero;
            MusicManager.GetInstance().GetMusicGameObject().transform.rotation = Quaternion.identity;
            MusicManager.GetInstance().GetMusicGameObject().transform.localScale = Vector3.zero;
        }
        // In both branches, LoadLevel switches to the Menu scene 0.3 seconds later.
        Invoke("LoadLevel", 0.3f);

    }

    void LoadLevel()
    {
        LoadingController.Instance.SwitchLevel("Menu", false);
    }

    void SuperMaketButtonHandler(GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(14024);
        gameObject.SetActive(false);
        // IsShowPause is set while this popup is hidden and before the shop popup opens.
        PlayerSession.getInstance().IsShowPause = true;
        PopViewGamePlayControl.getInstance().ShowSuperMaketPop();
    }
    void ContinueGameButtonHandler(GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(14024);
        PopViewGamePlayControl.getInstance().CloseEveryDayDutyPop();
        PopViewGamePlayControl.getInstance().StartCountDownTime();
    }

    void OnEnable()
    {
        UpdateModel();
    }

    public void UpdateModel()
    {
        GameObjectUtil.DestroyChildren(panelParent);

        List<DailyQusetModel> models = DailyQuestController.GetInstance().GetTodayDailyQuest();
        StartCoroutine(this.UpdateModel(models));
    }

    /// <summary>
    /// Starts by assuming every quest is claimed: the full count is shown with congratulations on.
    /// The loop skips claimed quests and stops at the first unclaimed one, showing how many were
    /// claimed before it. Example: flags [1, 0, 1] give finishcount 1 and show index 1; [1, 1] give
    /// 2, keep congratulations and show index 1; an empty list gives 0 with congratulations and no
    /// entry.
    /// </summary>
    private IEnumerator UpdateModel(List<DailyQusetModel> models)
    {
        yield return null;
        finishcount.text = models.Count.ToString();
        congratulations.SetActive(true);
        for (int i = 0; i < models.Count; i++)
        {
            if (models[i].IsGetPrize == 1)
            {
                // When every quest is claimed, the last one is still shown.
                if (i == models.Count - 1)
                {
                    CreateDuty(models, i);                    
                }
                
                continue;
            }
            else
            {
                finishcount.text = i.ToString();
                congratulations.SetActive(false);
                CreateDuty(models, i);
                yield return null;
                break;
            }
        }
    }

    /// <summary>
    /// Adds one quest entry, pairing the session's quest with the config quest found by the same
    /// Id, and repositions the grid at once since each refresh adds at most one entry.
    /// </summary>
    private void CreateDuty(List<DailyQusetModel> models,int i)
    {
            GameObject go = CreatePrefab();

            if (go != null)
            {
                go.transform.parent = panelParent;
                go.transform.localScale = Vector3.one;
                go.SetActive(true);

                DailyQusetModel dailyQusetModel = ConfigContext.GetInstance().GetDailyQuestModelById(models[i].Id);
                go.GetComponent<DailyQuestUI>().ChangeUI(models[i], dailyQusetModel);

                panelParent.GetComponent<UIGrid>().Reposition();
            
        }
    }

    private GameObject CreatePrefab()
    {
        GameObject go = Instantiate(dailyQuestPrefab) as GameObject;
        return go;
    }
}
