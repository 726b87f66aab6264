/*
 * Fills a player-info panel each time it is enabled: the player's name, an id string, the current
 * title and a table of title entries built from the player's achievements. ShowTitles rebuilds the
 * table through a coroutine that adds one entry per frame. Every earned title's CloseSelectUI is
 * attached to updateChildUIEvent, so DoUpdateChildUI reaches all of them at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class N115_PlayerInfo : MonoBehaviour {

    public delegate void UpdateChildUI();

    /// <summary>
    /// Holds CloseSelectUI of each earned title entry; ShowTitles clears it before rebuilding so
    /// handlers of removed entries are dropped.
    /// </summary>
    public event UpdateChildUI updateChildUIEvent;

    public UILabel niChengLabel;
    public UILabel chengHaoLabel;
    public UILabel bianHaoLabel;
    public GameObject alertNameButton;
    public GameObject alertNamePop;
    public Transform panelParent;
    public GameObject titlePrefab;

    public GameObject titleNotGetPrefab;

    private static N115_PlayerInfo instance = null;

    public static N115_PlayerInfo GetInstance()
    {
        return instance;   
    }

    void Awake()
    {
        // GetInstance returns null until this runs, and a later panel overwrites it.
        instance = this;
        UIEventListener.Get(alertNameButton).onClick += AlertNameButtonHandler;
    }

    void OnEnable()
    {
        niChengLabel.text = PlayerSession.getInstance().PlayerInfo.PlayerName;
        int playerId = PlayerSession.getInstance().PlayerInfo.PlayerId;
        // A zero or negative id leaves the label with whatever text it had before.
        if (playerId > 0)
        {
            // The id is widened to long and shown in its SixtyTwoScale string form.
            SixtyTwoScale tempScale = new SixtyTwoScale(System.Convert.ToInt64(playerId));
            bianHaoLabel.text = tempScale.ToString();
        }
        UpdateTitleLabel();
        ShowTitles();
    }

    public void UpdateTitleLabel()
    {
        AchieveModel getAchieveModel = null;
        // A title id of 0 means none is chosen yet, so the default achievement is applied, saved
        // as selected and reported to AchievementController before it is displayed.
        if (PlayerSession.getInstance().PlayerInfo.NowTitleId == 0)
        {
            getAchieveModel = ConfigContext.GetInstance().GetAchieveById(MyParameter.moRenAchieveModelId);

            PlayerSession.getInstance().ChangePlayerTitle(getAchieveModel.getShowName());
            PlayerSession.getInstance().SaveAchieveModelIsSelect(MyParameter.moRenAchieveModelId);
            AchievementController.getInstance().ChangeNewPlayerGideAchieve(1);
        }
        else
        {
            getAchieveModel = ConfigContext.GetInstance().GetAchieveById(PlayerSession.getInstance().PlayerInfo.NowTitleId);
        }
        chengHaoLabel.text = getAchieveModel.getShowName();
    }

    void AlertNameButtonHandler(GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(14024);
        alertNamePop.SetActive(true);
    }

    public void DoUpdateChildUI()
    {
        updateChildUIEvent();
    }

    public void ShowTitles()
    {
        updateChildUIEvent = null;
        GameObjectUtil.DestroyChildren(panelParent);
        List<AchieveModel> models = PlayerSession.getInstance().GetAllAchieveModel();
        // Stable descending sort on IsFinish: entries with 1 come before entries with 0, and each
        // group keeps its original order.
        List<AchieveModel> altLevelMileStoneModels = models.OrderByDescending(s=>s.IsFinish).ToList();
        StartCoroutine(this.UpdateModel(altLevelMileStoneModels));
    }

    private IEnumerator UpdateModel(List<AchieveModel> models)
    {
        // Building starts on the next frame, after ShowTitles has cleared the old children.
        yield return null;
        for (int i = 0; i < models.Count; ++i)
        {
            GameObject go = null;
            // IsFinish of 1 picks the earned-title prefab; any other value picks the not-earned
            // one.
            if (models[i].IsFinish == 1)
            {
                go = CreatePrefab(titlePrefab);
            }
            else
            {
                go = CreatePrefab(titleNotGetPrefab);
            }

            if (go != null)
            {
                go.transform.parent = panelParent;
                go.transform.localScale = Vector3.one;
                go.SetActive(true);
                if (models[i].IsFinish == 1)
                {
                    go.GetComponent<PlayInfo_TileNameUI>().setId(models[i].Id);

                    go.GetComponent<PlayInfo_TileNameUI>().ChangeThisUI();

                    // Only earned entries subscribe, so DoUpdateChildUI never reaches not-earned
                    // ones.
                    updateChildUIEvent += go.GetComponent<PlayInfo_TileNameUI>().CloseSelectUI;
                }
                else
                {
                    go.GetComponent<PlayInfo_TileNameUI>().setId(models[i].Id);
                    go.GetComponent<PlayInfo_TileNameUI>().ChangeThisUI();
                }

                // One entry is added per frame, and the table is repositioned only once, after the
                // last.
                yield return null;
            }
        }
        panelParent.GetComponent<UITable>().Reposition();

    }

    private GameObject CreatePrefab(GameObject prefab)
    {
        GameObject go = Instantiate(prefab) as GameObject;
        return go;
    }
}
