/*
 * Fills the challenge map with one pooled level button per slot in riskLevelPositions, paired by
 * index with the config level list. The list therefore needs at least as many entries as there are
 * slots. On each enable a coroutine builds the buttons one frame at a time, unlocks the first
 * level on first view, highlights unlocked but unfinished levels and places the selected hero's
 * outfit model beside one of them. It then either starts the guide around the current level or
 * shows the close button. Disabling the map only hides the pooled buttons, so CreatePrefab can
 * reuse them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RiskLevelMap : MonoBehaviour
{
    public GameObject riskLevelPrefab;
    public Transform[] riskLevelPositions;
    public RiskLevelPop riskLevelPop;
    public Transform closeButton;
    /// <summary>
    /// Loaded from config on the first enable and kept after that.
    /// </summary>
    private List<RiskLevelModel> riskLevelList;
    private static RiskLevelMap instance = null;

    /// <summary>
    /// Pool of button instances, where an inactive entry counts as free.
    /// </summary>
    public List<GameObject> riskLevelPrefabList = new List<GameObject>();

    public static RiskLevelMap GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// 这个地方是英雄模型
    /// </summary>
    public Transform ModelInLevel;
    public Transform BestViewForModelInLevel;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        UIEventListener.Get(closeButton.gameObject).onClick += CloseRiskLevel;
        plusTransformTimes = 0;
    }

    public GameObject GuideMask;


    private void OnEnable()
    {
        if (riskLevelList == null)
        {
            riskLevelList = ConfigContext.GetInstance().GetRiskLevelModelList();
        }
        // A fresh layout pass runs on every enable and reuses the buttons that OnDisable hid.
        StartCoroutine("UpdateModel");
    }

    IEnumerator UpdateModel()
    {
        yield return null;
        GameObject go = null;
        Transform nowPosition = null;

        int currentlevel = -1;
        GameObject currentgo = null;
        for (int i = 0; i < riskLevelPositions.Length; i++)
        {
            go = CreatePrefab();
            if (go != null)
            {
                // The player's saved record for the level in slot i, looked up by its config id.
                RiskLevelModel pModel = PlayerSession.getInstance().GetRiskLevelModelById(riskLevelList[i].Id);
                // The first level is always unlocked on first view, and the model in hand says so
                // from this pass on.
                if (i == 0 && pModel.IsUnlock == 0)
                {
                    PlayerSession.getInstance().SaveRiskLevelIsUnlockOrIsFinishById(pModel.Id, true);
                    pModel.IsUnlock = 1;
                }
                if (pModel.IsUnlock == 1 && pModel.IsFinish == 0)
                {
                    nowPosition = riskLevelPositions[i];
                    go.GetComponent<RiskLevelUI>().SetAnimation(true);
                    // plusTransformTimes is reset only in Start, so DiyUI runs for the first
                    // highlighted level this component ever lays out, not once per pass.
                    if (plusTransformTimes++ == 0)
                    {
                        diyCurrentRiskLevelUI(go);
                    }
                    // load3DModel clears ModelInLevel on each call. With several unlocked but
                    // unfinished levels, the hero ends up beside the last one, and currentlevel
                    // and currentgo point at that one too.
                    load3DModel(riskLevelPositions[i].transform);
                    currentlevel = i;
                    currentgo = go;

                }
                else
                {
                    go.GetComponent<RiskLevelUI>().SetAnimation(false);
                }
                // OpenRiskLevelPopByDelete is passed as the button's click callback.
                go.GetComponent<RiskLevelUI>().ChangeUI(riskLevelList[i], pModel, i, OpenRiskLevelPopByDelete);
                go.transform.parent = riskLevelPositions[i];
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;

                go.SetActive(true);
                yield return null;
            }
        }
        RiskGuideModelRemote riskRemote = RiskGuideModel.GetInstance();
        // currentlevel is still -1 here when no level was both unlocked and unfinished.
        if (riskRemote.IsCanGuide(currentlevel) && !riskRemote.IsGuideFinish())
        {
            GuideMask.SetActive(true);
            // Raises the current button's widgets above the guide mask, then turns the object off
            // and on to re-run its disable and enable handling after the depth change.
            currentgo.GetComponent<RiskLevelUI>().DeltaWidgetDepth(60);
            currentgo.SetActive(false);
            currentgo.SetActive(true);
            // Hides the close button while the guide runs.
            closeButton.gameObject.SetActive(false);
        }
        else
        {
            closeButton.gameObject.SetActive(true);
        }
    }

    private void diyCurrentRiskLevelUI(GameObject go)
    {
        go.GetComponent<RiskLevelUI>().DiyUI();
    }

    /// <summary>
    /// Looks up the selected hero's current clothes in config and fetches that prefab from
    /// GameAssetPool. It then replaces whatever is under ModelInLevel with a new instance, posed at
    /// BestViewForModelInLevel and offset by the level slot's local position.
    /// </summary>
    void load3DModel(Transform referenceTransform)
    {
        int selectHeroId = PlayerSession.getInstance().selectHeroId;
        HeroModel model = PlayerSession.getInstance().GetHeroModelById(selectHeroId);
        ClothesModel cModel = ConfigContext.GetInstance().GetClothesModelById(model.NowSelectClothesId);
        GameObject go = GameAssetPool.GetInstance().GetPrefab(cModel.getClothesName(), cModel.getAssetPass());
        GameObjectUtil.DestroyChildren(ModelInLevel);

        Transform newModel = GameObjectUtil.InstantiateObject(go.transform);

        newModel.transform.parent = ModelInLevel;

        // Kept inactive while its layer and transform are set, then activated.
        newModel.gameObject.SetActive(false);

        int layer = ModelInLevel.gameObject.layer;
        newModel.gameObject.layer = layer;
        newModel.transform.localPosition = BestViewForModelInLevel.localPosition + referenceTransform.localPosition;
        newModel.transform.localRotation = BestViewForModelInLevel.localRotation;
        newModel.transform.localScale = BestViewForModelInLevel.localScale;

        // Gives every child the same layer just set on the new model.
        GameObjectUtil.CopyParentLayerToChildren(newModel);

        newModel.gameObject.SetActive(true);

        Animator animator = newModel.GetComponent<Animator>();
        animator.speed = 0.8f;
        // Plays the victory display pose at 0.8 speed.
        animator.SetBool(Animator.StringToHash("isDisplayVictory"), true);
    }

    private int plusTransformTimes = 0;

    private void OnDisable()
    {
        for (int i = 0; i < riskLevelPrefabList.Count; i++)
        {
            riskLevelPrefabList[i].SetActive(false);
        }
    }

    /// <summary>
    /// 找到可以用的Prefab
    /// </summary>
    /// <returns></returns>
    private GameObject CreatePrefab()
    {
        // Returns the first inactive pooled button, or creates and pools a new one. The caller
        // must activate it, or the next call returns the same object.
        for (int i = 0; i < riskLevelPrefabList.Count; i++)
        {
            if (!riskLevelPrefabList[i].activeSelf)
            {
                return riskLevelPrefabList[i];
            }
        }
        GameObject newGo = Instantiate(riskLevelPrefab) as GameObject;
        riskLevelPrefabList.Add(newGo);
        return newGo;
    }

    /// <summary>
    /// Fills the popup with the clicked level's config model and saved model, then shows it. While
    /// the guide is unfinished, it also starts the popup's guide step through the
    /// RiskGuideActionRemote interface.
    /// </summary>
    public void OpenRiskLevelPopByDelete(RiskLevelModel cModel, RiskLevelModel pModel)
    {
        riskLevelPop.ChangePopUI(cModel, pModel);
        riskLevelPop.gameObject.SetActive(true);
        RiskGuideModelRemote riskRemote = RiskGuideModel.GetInstance();
        if (!riskRemote.IsGuideFinish())
        {
            RiskGuideActionRemote action = riskLevelPop;
            action.ShowGuide();
        }
    }

    /// <summary>
    /// Click handler for the close button, which hides the challenge panel and its black backdrop.
    /// </summary>
    private void CloseRiskLevel(GameObject go)
    {
        PanelController.getInstance().HidePanel(PanelController.UIPanelEnum.ChallengePanel);
        PanelController.getInstance().HideBlackBackGround();
        PlayerSession.getInstance().IsShowMask = false;
    }
}
