/*
 * Shows one level's details before play. ChangePopUI stores the config and saved models, fills in
 * the name, star goals, per-star prize icons and amounts, and marks prizes already earned. The
 * start button ends any running guide step, then either enters the level if the selected hero's
 * current clothes are unlocked, or closes the panel and routes to an unlock flow. ShowGuide,
 * reached through RiskGuideActionRemote from RiskLevelMap, detaches the close handler and raises
 * the start button above the guide mask. guideflag makes SelfGuideEnd save guide completion only
 * once per guide shown.
 */
using System.Collections.Generic;
using UnityEngine;

public class RiskLevelPop : MonoBehaviour, RiskGuideActionRemote
{
    public Transform startButton;

    public Transform closeButton;

    public UILabel levelName;
    public UILabel star_One_Desc;
    public UILabel star_Two_Desc;
    public UILabel star_Three_Desc;

    public UISprite[] star_Prize_Icon;
    public UILabel[] star_Prize_Num;

    public GameObject GuideMask;

    public UIWidget startButtonwidget;
    public UIWidget startButtonlabelwidget;

    public GameObject GuideFinger;


    public GameObject[] masks;
    public GameObject[] haveGets;

    private RiskLevelModel _cModel;
    private RiskLevelModel _pModel;
    private int guideflag;

    void RiskGuideActionRemote.ShowGuide()
    {
        // Once unsubscribed, the close button does nothing, and it is not re-added here, so it
        // stays inactive for the rest of this popup's lifetime.
        UIEventListener.Get(closeButton.gameObject).onClick -= ClosePop;
        GuideMask.SetActive(true);
        GuideFinger.SetActive(true);
        // The depth rises by 30 on every call, and nothing here lowers it again.
        startButtonwidget.depth += 30;
        startButtonlabelwidget.depth += 30;
        guideflag = 1;
    }

    void RiskGuideActionRemote.SelfGuideEnd()
    {
        if (guideflag > 0)
        {
            guideflag = 0;
            RiskGuideModelRemote riskRemote = RiskGuideModel.GetInstance();
            riskRemote.FinishGuideAndSave();
        }
    }

    void Start()
    {
        UIEventListener.Get(startButton.gameObject).onClick += StartRiskLevel;
        UIEventListener.Get(closeButton.gameObject).onClick += ClosePop;
    }

    private void Change()
    {
        if (levelName != null)
        {
            levelName.text = this._cModel.getRiskLevelName();
        }
        if (star_One_Desc != null)
        {
            star_One_Desc.text = _cModel.getBeginStr() + _cModel.getStar_One() + _cModel.getEndStr();
        }
        if (star_Two_Desc != null)
        {
            star_Two_Desc.text = _cModel.getBeginStr() + _cModel.getStar_Two() + _cModel.getEndStr();
        }
        if (star_Three_Desc != null)
        {
            star_Three_Desc.text = _cModel.getBeginStr() + _cModel.getStar_Three() + _cModel.getEndStr();
        }
        List<PrizeModel> prize = _cModel.getPrize();
        // Loops over the prize list, so star_Prize_Icon, star_Prize_Num, masks and haveGets need
        // at least that many entries. Prize i shows as earned when i is below the saved StarCount,
        // so with 2 stars saved, prizes 0 and 1 show as earned.
        for (int i = 0; i < prize.Count; i++)
        {
            star_Prize_Icon[i].spriteName = ConfigContext.GetInstance().GetItemById(prize[i].getPrizeId()).getIcon();
            star_Prize_Num[i].text = prize[i].getPrizeValue().ToString();
            if (i < _pModel.StarCount && _pModel.StarCount != 0)
            {
                masks[i].SetActive(false);
                haveGets[i].SetActive(true);
            }
            else
            {
                masks[i].SetActive(true);
                haveGets[i].SetActive(false);
            }
        }
    }

    public void ChangePopUI(RiskLevelModel cModel, RiskLevelModel pModel)
    {
        this._cModel = cModel;
        this._pModel = pModel;
        this.Change();
    }

    private void StartRiskLevel(GameObject go)
    {
        (this as RiskGuideActionRemote).SelfGuideEnd();
        MusicManager.GetInstance().PlayUIAudio(14025);
        int heroId = PlayerSession.getInstance().selectHeroId;
        HeroModel model = PlayerSession.getInstance().GetHeroModelById(heroId);
        ClothesModel cModel = PlayerSession.getInstance().GetClothesModelById(model.NowSelectClothesId);
        if (cModel.IsUnLock == 1)
        {
            // InitRiskLevel reads NowRiskLevelId, so the id has to be set before the scene switch.
            RiskLevelController.GetInstance().NowRiskLevelId = _cModel.Id;
            LoadingController.Instance.SwitchLevel("PlayGame", false);
        }
        else
        {
            PanelController.getInstance().HidePanel(PanelController.UIPanelEnum.ChallengePanel);
            PanelController.getInstance().HideBlackBackGround();
            bool isClothesChallenge = false;
            List<CustomModel> customList = PlayerSession.getInstance().GetCustomList();
            // Looks for the custom entry with that id. If found, its getCondiction1 value chooses
            // between the role-unlock popup and ChangeClothesPanel's unlock flow. If not found,
            // the popup is shown.
            for (int i = 0; i < customList.Count; i++)
            {
                if (customList[i].getId() == 49023)
                {
                    isClothesChallenge = true;
                    if (customList[i].getCondiction1() == 1)
                    {
                        PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.UnClockRole);
                    }
                    else
                    {
                        PlayerSession.getInstance().IsShowMask = false;
                        ChangeClothesPanel.GetInstance().DoUnlockClothes();
                    }
                }
            }
            if (!isClothesChallenge)
            {
                PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.UnClockRole);
            }
        }
    }

    private void ClosePop(GameObject go)
    {
        this.gameObject.SetActive(false);
    }


}
