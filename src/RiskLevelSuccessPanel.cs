/*
 * Shows the end-of-level result for the current risk level and reports it once the panel closes.
 * On each enable, ChangePopUI reads the level id from RiskLevelController, fills star texts and
 * prize icons from the config model, unmasks prizes for stars finished in this run, marks stars
 * stored in the player session, then picks the success or failure layout and stores a
 * RiskLevelResult. OnDisable passes that stored result to the DataEye delegate and clears it. The
 * buttons either reload PlayGame or reset controller state and load Menu after 0.3 seconds.
 */
using System.Collections.Generic;
using UnityEngine;

public class RiskLevelSuccessPanel : MonoBehaviour
{
    /// <summary>
    /// Signature of the callback that receives the stored result when the panel is disabled.
    /// </summary>
    public delegate void OnSendRiskLevelResult(RiskLevelResult result);

    public Transform onceAgainButton;
    public Transform onceAgainFailButton;
    public Transform nextLevelButton;
    public Transform closeButton;
    //当前关卡各个得分的描述
    public UILabel star_One_Desc;
    public UILabel star_Two_Desc;
    public UILabel star_Three_Desc;

    // 奖励道具的sprite
    public UISprite[] star_Prize_Icon;
    // 挑战完成的奖励数值
    public UILabel[] star_Prize_Num;

    public GameObject successGameObject;
    public GameObject successButtonGameObject;

    public GameObject failGameObjcet;
    public GameObject failButtonGameObject;

    public GameObject CelebrateSuccess;

    public GameObject[] masks;
    public GameObject[] isGetIcon;
    /// <summary>
    /// Assigned only on success with a non-zero next id. NextHandler hands it to
    /// RiskLevelController.
    /// </summary>
    private int nextLevelId;
    /// <summary>
    /// Bound in OnEnable and set to null after firing in OnDisable, which ties one report to each
    /// enable and disable cycle.
    /// </summary>
    private OnSendRiskLevelResult onSendRiskLevelResult;
    //  记录挑战结果
    private RiskLevelResult riskResult;
    private void OnEnable()
    {
        ChangePopUI();
        // Bound after ChangePopUI has run, so riskResult already holds this run's result when
        // OnDisable fires the delegate.
        onSendRiskLevelResult = new OnSendRiskLevelResult(DataEyeEvent.GetInstance().RiskLevelResultEvent);
    }

    private void OnDisable()
    {
        // The null check stops a second report if OnDisable runs again without an OnEnable in
        // between.
        if (onSendRiskLevelResult != null)
        {
            onSendRiskLevelResult(riskResult);
            onSendRiskLevelResult = null;
        }
    }

    private void setRiskResult(RiskLevelResult result)
    {
        this.riskResult = result;
    }
    private void Start()
    {
        // Listeners are added in Start, which Unity runs only once per component, so re-enabling
        // the panel does not stack duplicate click handlers.
        UIEventListener.Get(onceAgainButton.gameObject).onClick += OnceAgainHandler;
        UIEventListener.Get(onceAgainFailButton.gameObject).onClick += OnceAgainHandler;
        UIEventListener.Get(nextLevelButton.gameObject).onClick += NextHandler;
        UIEventListener.Get(closeButton.gameObject).onClick += HomeHandler;
    }

    public void ChangePopUI()
    {
        // 获取当前关卡
        int id = RiskLevelController.GetInstance().NowRiskLevelId;

        //  当前关卡的内存
        var levelModel = ConfigContext.GetInstance().GetRiskLevelModelById(id);
        // 获取关卡已通关的内存
        var riskLevelModel = PlayerSession.getInstance().GetRiskLevelModelById(id);

        // Each description label is optional and skipped when unset. Its text joins the level's
        // begin string, the star value and the end string.
        if (null != star_One_Desc)
        {
            star_One_Desc.text = levelModel.getBeginStr() + levelModel.getStar_One() + levelModel.getEndStr();
        }

        if (null != star_Two_Desc)
        {
            star_Two_Desc.text = levelModel.getBeginStr() + levelModel.getStar_Two() + levelModel.getEndStr();
        }

        if (null != star_Three_Desc)
        {
            star_Three_Desc.text = levelModel.getBeginStr() + levelModel.getStar_Three() + levelModel.getEndStr();
        }

        // The loop indexes star_Prize_Icon, star_Prize_Num, masks and isGetIcon by prize position,
        // so each of these arrays needs at least as many slots as the level has prizes.
        List<PrizeModel> prizeList = levelModel.getPrize();

        // 显示当前关卡各星级对应的奖励道具
        for (int i = 0; i < prizeList.Count; i++)
        {
            ///设置图片
            // 取得道具表中对应道具的图像表述
            star_Prize_Icon[i].spriteName = ConfigContext.GetInstance().GetItemById(prizeList[i].getPrizeId()).getIcon();
            //  设置道具数量
            star_Prize_Num[i].text = prizeList[i].getPrizeValue().ToString();
            //  判断是否完成
            if (i < RiskLevelController.GetInstance().getFinishStarCount()
                && RiskLevelController.GetInstance().getFinishStarCount() != 0)
            {
                // Prizes below this run's finished star count are unmasked. With 2 stars finished,
                // indexes 0 and 1 lose their mask and index 2 keeps it.
                masks[i].SetActive(false);
            }
            else
            {
                masks[i].SetActive(true);
            }

            // The "got" icons follow the player session's stored StarCount, not this run's
            // finished count, so the two rows can differ.
            if (i < riskLevelModel.StarCount && riskLevelModel.StarCount != 0)
            {
                isGetIcon[i].SetActive(true);
            }
            else
            {
                isGetIcon[i].SetActive(false);
            }
        }

        // Zero or fewer finished stars counts as failure. The result type and both halves of the
        // layout switch together.
        if (RiskLevelController.GetInstance().getFinishStarCount() <= 0)
        {
            setRiskResult(RiskLevelResult.GenerateRuslt(RiskLevelResultType.Failure, levelModel.GetLevelIndex(), levelModel.getRiskLevelName()));

            successGameObject.SetActive(false);
            successButtonGameObject.SetActive(false);
            failGameObjcet.SetActive(true);
            failButtonGameObject.SetActive(true);
        }
        else
        {
            setRiskResult(RiskLevelResult.GenerateRuslt(RiskLevelResultType.Success, levelModel.GetLevelIndex(), levelModel.getRiskLevelName()));
            
            // Only the success branch touches CelebrateSuccess.
            CelebrateSuccess.SetActive(true);

            successGameObject.SetActive(true);
            successButtonGameObject.SetActive(true);
            failGameObjcet.SetActive(false);
            failButtonGameObject.SetActive(false);
            // A next id of 0 hides the next button and leaves nextLevelId at whatever it held
            // before.
            if (levelModel.getNextId() != 0)
            {
                this.nextLevelId = levelModel.getNextId();
                nextLevelButton.gameObject.SetActive(true);
            }
            else
            {
                nextLevelButton.gameObject.SetActive(false);
            }
        }



    }

    private void OnceAgainHandler(GameObject go)
    {
        // Before switching scenes, the music object is detached from its parent and reset to the
        // origin with zero scale.
        MusicManager.GetInstance().PlayUIAudio(14025);
        MusicManager.GetInstance().GetMusicGameObject().transform.parent = null;
        MusicManager.GetInstance().GetMusicGameObject().transform.position = Vector3.zero;
        MusicManager.GetInstance().GetMusicGameObject().transform.rotation = Quaternion.identity;
        MusicManager.GetInstance().GetMusicGameObject().transform.localScale = Vector3.zero;

        // 重新加载PlayGame场景
        LoadingController.Instance.SwitchLevel("PlayGame", false);
    }

    /// <summary>
    /// Clears the controller's level data and flags the return as coming from gameplay, then delays
    /// the Menu load by 0.3 seconds.
    /// </summary>
    private void HomeHandler(GameObject go)
    {
        RiskLevelController.GetInstance().ResetData();
        RiskLevelController.GetInstance().NowRiskLevelId = 0;
        RiskLevelController.GetInstance().isFromGameplayToMenu = true;
        MusicManager.GetInstance().PlayUIAudio(14024);
        MusicManager.GetInstance().GetMusicGameObject().transform.parent = null;
        MusicManager.GetInstance().GetMusicGameObject().transform.position = Vector3.zero;
        MusicManager.GetInstance().GetMusicGameObject().transform.rotation = Quaternion.identity;
        MusicManager.GetInstance().GetMusicGameObject().transform.localScale = Vector3.zero;
        // Invoke looks up LoadLevel by name, so renaming that method breaks this call without a
        // compile error.
        Invoke("LoadLevel", 0.3f);
    }
    private void LoadLevel()
    {

        // 加载Menu场景
        LoadingController.Instance.SwitchLevel("Menu", false);
    }
    /// <summary>
    /// Does the same as HomeHandler, but also sets isNextLevel and passes nextLevelId to the
    /// controller before the same delayed Menu load.
    /// </summary>
    private void NextHandler(GameObject go)
    {
        RiskLevelController.GetInstance().ResetData();
        RiskLevelController.GetInstance().NowRiskLevelId = 0;
        RiskLevelController.GetInstance().isFromGameplayToMenu = true;
        RiskLevelController.GetInstance().isNextLevel = true;
        RiskLevelController.GetInstance().nextRiskLevelId = nextLevelId;
        MusicManager.GetInstance().PlayUIAudio(14024);
        MusicManager.GetInstance().GetMusicGameObject().transform.parent = null;
        MusicManager.GetInstance().GetMusicGameObject().transform.position = Vector3.zero;
        MusicManager.GetInstance().GetMusicGameObject().transform.rotation = Quaternion.identity;
        MusicManager.GetInstance().GetMusicGameObject().transform.localScale = Vector3.zero;
        Invoke("LoadLevel", 0.3f);
    }
}
