/*
 * Runs the skin panel for the hero in PlayerSession.selectHeroId. It builds one ClothesIconUI per
 * clothes id of that hero, fills the name, descriptions and level stars, and sets the action
 * button's caption and the unlock-cost text. OnShowHeroInfo and DoUnlockClothes work from the
 * hero's saved NowSelectClothesId. SelectClothes works from an id an icon passes in after a change
 * finishes. Icons subscribe their SetSelectBG to myCloseSelectBg, so one DoCloseSelectBG call
 * clears every highlight, and the static instance lets the icons reach this panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChangeClothesPanel : MonoBehaviour
{
    /// <summary>
    /// The single action button. Start wires it to N115_UnlockClothesHandler, and its caption
    /// switches between the full-level, upgrade and unlock texts depending on the clothes state.
    /// </summary>
    public GameObject n115_unlockButton;
    public GameObject canNotUnlockButton;
    public UILabel n115_unlockLabel;
    /// <summary>
    /// Same signature as ClothesIconUI.SetSelectBG, so icon methods can subscribe to
    /// myCloseSelectBg.
    /// </summary>
    public delegate void CloseSelectBg(bool flag);
    public UILabel heroNameLabel;
    public GameObject unlockCondition;
    public UILabel heroDescLabel;
    public UILabel clothesDescLabel;
    public Transform panelParent;
    /// <summary>
    /// Icon positions by index. UpdateModel reads iconLocalPosition[i] for the i-th clothes id, so
    /// it needs at least as many entries as the hero has clothes.
    /// </summary>
    public Vector3[] iconLocalPosition;
    public GameObject clothesPrefab;
    public GameObject moRenPrefab;
    /// <summary>
    /// Written by ClothesIconUI when an icon other than the saved selection is clicked.
    /// </summary>
    public int nowChangeClothesId = 0;
    /// <summary>
    /// Holds the SetSelectBG of each icon built by UpdateModel, and UpdateClothes empties it before
    /// rebuilding.
    /// </summary>
    public event CloseSelectBg myCloseSelectBg;
    public UILabel unclockCondictionLabel;
    public GameObject unclockIcon;

    /// <summary>
    /// Set in Awake, so GetInstance returns null until then; if several panels wake, the last one
    /// wins.
    /// </summary>
    private static ChangeClothesPanel instance = null;
    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(n115_unlockButton).onClick += N115_UnlockClothesHandler;
    }
    public static ChangeClothesPanel GetInstance()
    {
        return instance;
    }
    /// <summary>
    /// Fills the panel for the hero's saved clothes. The cost text is cleared first so an earlier
    /// price or hint does not stay behind. The caption and condition text are then chosen by the
    /// player's unlock flag for those clothes, and the labels and stars are filled by
    /// N115_ShowHeroInfo.
    /// </summary>
    public void OnShowHeroInfo()
    {
        unclockCondictionLabel.text = string.Empty;
        unlockCondition.SetActive(true);
        int heroId = PlayerSession.getInstance().selectHeroId;

        // Names, descriptions and costs are read from the ConfigContext models, and unlock flags
        // and levels from the PlayerSession ones, both under the same ids.
        HeroModel configModel = ConfigContext.GetInstance().GetHeroByID(heroId);
        HeroModel playerModel = PlayerSession.getInstance().GetHeroModelById(heroId);
        ClothesModel playerClothesModel = PlayerSession.getInstance().GetClothesModelById(playerModel.NowSelectClothesId);
        ClothesModel configClothesModel = ConfigContext.GetInstance().GetClothesModelById(playerModel.NowSelectClothesId);

        // For unlocked clothes the condition area and lock icon are hidden. The button offers an
        // upgrade, or shows the full-level caption once CheckIsFullHeroLevelAndSkillLv holds.
        if (playerClothesModel.IsUnLock == 1)
        {
            unclockIcon.SetActive(false);
            unlockCondition.gameObject.SetActive(false);
            canNotUnlockButton.SetActive(false);
            n115_unlockButton.SetActive(true);
            if (CheckIsFullHeroLevelAndSkillLv(playerModel))
            {
                n115_unlockLabel.text = "满    级";
            }
            else
            {
                n115_unlockLabel.text = "升    级";
            }
        }
        else
        {
            unlockCondition.gameObject.SetActive(true);
            unclockIcon.SetActive(true);

            // A nonzero getIsMoRen() ties the cost to the hero. While the hero itself is locked,
            // the text asks the player to unlock the hero first (named from configModel) instead
            // of showing a price.
            if (configClothesModel.getIsMoRen() != 0)
            {
                if (playerModel.IsUnLock == 1)
                {
                    canNotUnlockButton.SetActive(false);
                    n115_unlockButton.SetActive(true);
                    ShowPrice(configClothesModel);
                }
                else
                {
                    canNotUnlockButton.SetActive(false);
                    n115_unlockButton.SetActive(true);
                    unclockCondictionLabel.text = "请先解锁 " + configModel.getShowName();
                }
            }
            else
            {
                canNotUnlockButton.SetActive(false);
                n115_unlockButton.SetActive(true);
                ShowPrice(configClothesModel);
            }
            // Every locked case gets the unlock caption, whatever text was set above.
            n115_unlockLabel.text = "解    锁";
        }
        N115_ShowHeroInfo(configModel, playerModel, configClothesModel);
    }

    /// <summary>
    /// Redraws the stars by hiding them all, lighting the first pModel.Level when the hero is
    /// unlocked, and then always lighting star 0. For example, Level 3 on an unlocked hero lights
    /// stars 0 to 2, while a locked hero shows only star 0. levelStar therefore needs at least one
    /// entry and at least Level entries.
    /// </summary>
    public void N115_ShowHeroInfo(HeroModel cModel, HeroModel pModel, ClothesModel configClothesModel)
    {
        heroNameLabel.text = configClothesModel.getShowName();
        heroDescLabel.text = configClothesModel.getHeroDesc();
        clothesDescLabel.text = configClothesModel.getClothesDesc();
        for (int i = 0; i < levelStar.Count; i++)
        {
            levelStar[i].SetActive(false);
        }
        if (pModel.IsUnLock != 0)
        {
            for (int j = 0; j < pModel.Level; j++)
            {
                levelStar[j].SetActive(true);
            }
        }
        levelStar[0].SetActive(true);
    }
    /// <summary>
    /// True only when Level equals FullLv and all four skill levels equal SkillFullLv; any one of
    /// them short gives false.
    /// </summary>
    private bool CheckIsFullHeroLevelAndSkillLv(HeroModel model)
    {
        if (model.Level == PlayerSession.getInstance().FullLv && model.MagentLv == PlayerSession.getInstance().SkillFullLv && model.ShieldLv == PlayerSession.getInstance().SkillFullLv && model.PaperAirPlaneLv == PlayerSession.getInstance().SkillFullLv && model.ScoreAdditionLv == PlayerSession.getInstance().SkillFullLv)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Calls every subscribed SetSelectBG with false, turning all icon highlights off.
    /// </summary>
    public void DoCloseSelectBG()
    {
        myCloseSelectBg(false);
    }
    /// <summary>
    /// Rebuilds the icon row. The event is emptied first because the icons whose handlers it holds
    /// are destroyed next. StopCoroutine by name only stops coroutines started by name, which
    /// matches the StartCoroutine call here, so a rebuild still running is cancelled before a new
    /// one begins.
    /// </summary>
    public void UpdateClothes()
    {
        myCloseSelectBg = null;
        GameObjectUtil.DestroyChildren(panelParent);
        StopCoroutine("UpdateModel");
        StartCoroutine("UpdateModel");
    }

    /// <summary>
    /// Waits one frame after the old children were cleared, then creates one icon per id in the
    /// hero's config clothes list, yielding a frame after each. Example: a hero with three ids, the
    /// second saved as selected and the third locked, gives icons at iconLocalPosition[0..2]. The
    /// second is highlighted, the third gets ChangeTeXiao(true), and all three subscribe to
    /// myCloseSelectBg.
    /// </summary>
    private IEnumerator UpdateModel()
    {
        yield return null;
        HeroModel cModel = ConfigContext.GetInstance().GetHeroByID(PlayerSession.getInstance().selectHeroId);
        HeroModel pModel = PlayerSession.getInstance().GetHeroModelById(PlayerSession.getInstance().selectHeroId);
        List<int> heroClothesIdList = cModel.getClothesList();
        for (int i = 0; i < heroClothesIdList.Count; i++)
        {
            GameObject go = CreatePrefab(clothesPrefab);
            if (go != null)
            {
                go.transform.parent = panelParent;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = iconLocalPosition[i];
                go.SetActive(true);
                ClothesModel clothes = PlayerSession.getInstance().GetClothesModelById(heroClothesIdList[i]);
                go.GetComponent<ClothesIconUI>().UpdateUI(heroClothesIdList[i]);
                if (clothes.IsUnLock == 0)
                {
                    go.GetComponent<ClothesIconUI>().ChangeTeXiao(true);
                }
                else
                {
                    go.GetComponent<ClothesIconUI>().ChangeTeXiao(false);

                }
                if (pModel.NowSelectClothesId == clothes.Id)
                {
                    go.GetComponent<ClothesIconUI>().SetSelectBG(true);
                }
                else
                {
                    go.GetComponent<ClothesIconUI>().SetSelectBG(false);
                }
                this.myCloseSelectBg += go.GetComponent<ClothesIconUI>().SetSelectBG;
                yield return null;
            }
        }
        yield return null;
    }
    private GameObject CreatePrefab(GameObject prefab)
    {
        GameObject subject = Instantiate(prefab) as GameObject;
        return subject;
    }

    private int nowClothesId;
    public List<GameObject> levelStar = new List<GameObject>();

    public delegate void UnlockClothesDelegate();
    /// <summary>
    /// Stored by SelectClothes and run by DoUnlockOrUpgradeHandler when not null; an icon passes
    /// null, which clears it.
    /// </summary>
    private UnlockClothesDelegate myUnlockClothes;
    /// <summary>
    /// Same caption and cost logic as OnShowHeroInfo, but for the id passed in and without
    /// redrawing the stars. ClothesIconUI calls it once a clothes change finishes.
    /// </summary>
    public void SelectClothes(int clothesId, UnlockClothesDelegate fuction)
    {
        unclockCondictionLabel.text = string.Empty;
        myUnlockClothes = fuction;
        nowClothesId = clothesId;
        HeroModel playerModel = PlayerSession.getInstance().GetHeroModelById(PlayerSession.getInstance().selectHeroId);
        ClothesModel playerClothesModel = PlayerSession.getInstance().GetClothesModelById(clothesId);
        ClothesModel configClothesModel = ConfigContext.GetInstance().GetClothesModelById(clothesId);
        heroNameLabel.text = configClothesModel.getShowName();
        heroDescLabel.text = configClothesModel.getHeroDesc();
        clothesDescLabel.text = configClothesModel.getClothesDesc();
        if (playerClothesModel.IsUnLock == 1)
        {
            unclockIcon.SetActive(false);
            unlockCondition.gameObject.SetActive(false);
            canNotUnlockButton.SetActive(false);
            n115_unlockButton.SetActive(true);
            if (CheckIsFullHeroLevelAndSkillLv(playerModel))
            {
                n115_unlockLabel.text = "满    级";
            }
            else
            {
                n115_unlockLabel.text = "升    级";
            }
        }
        else
        {
            unclockIcon.SetActive(true);
            unlockCondition.gameObject.SetActive(true);
            HeroModel configModel = ConfigContext.GetInstance().GetHeroByID(PlayerSession.getInstance().selectHeroId);
            if (configClothesModel.getIsMoRen() != 0)
            {
                if (playerModel.IsUnLock == 1)
                {
                    canNotUnlockButton.SetActive(false);
                    n115_unlockButton.SetActive(true);
                    ShowPrice(configClothesModel);
                }
                else
                {
                    canNotUnlockButton.SetActive(false);
                    n115_unlockButton.SetActive(true);
                    unclockCondictionLabel.text = "请先解锁 " + configModel.getShowName();
                }
            }
            else
            {
                canNotUnlockButton.SetActive(false);
                n115_unlockButton.SetActive(true);
                ShowPrice(configClothesModel);
            }
            n115_unlockLabel.text = "解    锁";
        }
    }

    /// <summary>
    /// Entries are skipped when the cost dictionary is null or empty, or when getUnLockSMSId() is
    /// 2. A gold-coin or diamond entry appends getUnlockPriceDesc(). Any other item appends its
    /// icon name, the player's count, a slash and the needed count, then stops the loop, so only
    /// the first such entry reached is shown. A nonzero getUnLockSMSId() also appends the price
    /// description. Example: one cost item needing 10 of which the player owns 3, with SMS id 0,
    /// gives the icon name followed by "3/10".
    /// </summary>
    private void ShowPrice(ClothesModel configClothes)
    {
        string priceLogoStr = string.Empty;
        Dictionary<int, int> priceItemDic = configClothes.getUnlockCostDic();
        if (priceItemDic != null && priceItemDic.Count != 0 && configClothes.getUnLockSMSId() != 2)
        {
            foreach (KeyValuePair<int, int> info in priceItemDic)
            {
                if (info.Key == PlayerSession.getInstance().GoldCoinItemId ||info.Key==PlayerSession.getInstance().DiamondItemId)
                {
                    priceLogoStr += configClothes.getUnlockPriceDesc();
                    Debug.Log("1111--"+priceLogoStr);
                }
                else
                {
                    ItemModel configItemModel = ConfigContext.GetInstance().GetItemById(info.Key);
                    ItemModel playerItemModel = PlayerSession.getInstance().GetItemModelById(info.Key);
                    priceLogoStr += configItemModel.getIcon();
                    priceLogoStr += playerItemModel.getCount().ToString() + "/";
                    priceLogoStr += info.Value.ToString();
                    break;
                }

            }
        }
        if(configClothes.getUnLockSMSId()!=0)
        {
            priceLogoStr += configClothes.getUnlockPriceDesc();
        }

        unclockCondictionLabel.text = "解锁消耗：" + priceLogoStr;
    }
    /// <summary>
    /// Plays the click sound and runs the callback stored by SelectClothes, if any.
    /// </summary>
    private void DoUnlockOrUpgradeHandler(GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(MusicCommonAudioEnumType.ButtonClick);
        if (myUnlockClothes != null)
        {
            myUnlockClothes();
        }
    }
    public void N115_UnlockClothesHandler(GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(MusicCommonAudioEnumType.ButtonClick);
        DoUnlockClothes();
    }
    /// <summary>
    /// 解锁皮肤
    /// </summary>
    public void DoUnlockClothes()
    {
        // Always acts on the hero's saved selection, not on the id last given to SelectClothes.
        HeroModel playerModel = PlayerSession.getInstance().GetHeroModelById(PlayerSession.getInstance().selectHeroId);
        ClothesModel playerClothesModel = PlayerSession.getInstance().GetClothesModelById(playerModel.NowSelectClothesId);
        ClothesModel configClothesModel = ConfigContext.GetInstance().GetClothesModelById(playerModel.NowSelectClothesId);
        // The first time through with IsFinishActivityGuide at 0, this saves the finished guide
        // and resets the main menu guide; the Update pop then opens.
        if (playerClothesModel.IsUnLock == 1)
        {
            if (PlayerSession.getInstance().PlayerInfo.IsFinishActivityGuide == 0)
            {
                PlayerSession.getInstance().SaveFinishActivityGuide();
                MainMenuGuide.GetInstance().ResetActivity();
            }
            PopViewCloseControl.GetInstance().ShowPop(MenuPopEnum.Update);
        }
        else
        {
            // With a nonzero getIsMoRen(), the id to buy is the saved selection if the hero is
            // unlocked, otherwise the getIsMoRen() value itself used as a clothes id.
            if (configClothesModel.getIsMoRen() != 0)
            {
                int fitNeedClothesId = 0;

                if (playerModel.IsUnLock == 1)
                {
                    fitNeedClothesId = playerModel.NowSelectClothesId;
                }
                else
                {
                    fitNeedClothesId = configClothesModel.getIsMoRen();
                }
                // Two ids go through gift offers instead of direct purchase. The custom list is
                // scanned for id 49024: if it is found with getCondiction1() of 1, the gift pop
                // opens; if found with another value, a MainMenuPanel.main method is called; if
                // absent, the gift pop opens.
                if (fitNeedClothesId == MyParameter.myyMoRenClothesId)
                {
                    bool flag = false;
                    List<CustomModel> models = PlayerSession.getInstance().GetCustomList();
                    for (int i = 0; i < models.Count; i++)
                    {
                        if (models[i].getId() == 49024)
                        {
                            flag = true;
                            if (models[i].getCondiction1() == 1)
                            {
                                PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.MYYDaLiBao);
                            }
                            else
                            {
                                MainMenuPanel.main.SMSBuyXYYNewYearClothes();
                            }
                        }
                    }
                    if (!flag)
                    {
                        PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.MYYDaLiBao);
                    }
                }
                else if (fitNeedClothesId == MyParameter.xyyCunJieClothesId)
                {
                    bool flag = false;
                    List<CustomModel> models = PlayerSession.getInstance().GetCustomList();
                    for (int i = 0; i < models.Count; i++)
                    {
                        if (models[i].getId() == 49024)
                        {
                            flag = true;
                            if (models[i].getCondiction1() == 1)
                            {
                                PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.XYYNewYearClothes);
                            }
                            else
                            {
                                MainMenuPanel.main.SMSBuyXYYNewYearClothes();
                            }
                        }
                    }
                    if (!flag)
                    {
                        PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.XYYNewYearClothes);
                    }
                }
                else
                {
                    // Any other id is bought through BuyAndRechargeUtil with DoUnlockClothes as
                    // the callback. When that callback runs, this method rereads the session and
                    // takes whichever branch now applies.
                    BuyAndRechargeUtil.UnlockClothes(fitNeedClothesId, null, DoUnlockClothes);
                }
            }
            else
            {
                // With getIsMoRen() of 0, the saved selection is used directly, with the same two
                // gift checks and the same purchase fallback.
                if (playerModel.NowSelectClothesId == MyParameter.myyMoRenClothesId)
                {
                    bool flag = false;
                    List<CustomModel> models = PlayerSession.getInstance().GetCustomList();
                    for (int i = 0; i < models.Count; i++)
                    {
                        if (models[i].getId() == 49024)
                        {
                            flag = true;
                            if (models[i].getCondiction1() == 1)
                            {
                                PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.MYYDaLiBao);
                            }
                            else
                            {
                                MainMenuPanel.main.MYYDaLiBao();
                            }
                        }
                    }
                    if (!flag)
                    {
                        PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.MYYDaLiBao);
                    }
                }
                else if (playerModel.NowSelectClothesId == MyParameter.xyyCunJieClothesId)
                {
                    bool flag = false;
                    List<CustomModel> models = PlayerSession.getInstance().GetCustomList();
                    for (int i = 0; i < models.Count; i++)
                    {
                        if (models[i].getId() == 49024)
                        {
                            flag = true;
                            if (models[i].getCondiction1() == 1)
                            {
                                PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.XYYNewYearClothes);
                            }
                            else
                            {
                                MainMenuPanel.main.SMSBuyXYYNewYearClothes();
                            }
                        }
                    }
                    if (!flag)
                    {
                        PopViewCloseControl.GetInstance().ShowLiBao(LiBaoZhuFuEnum.XYYNewYearClothes);
                    }
                }
                else
                {
                    BuyAndRechargeUtil.UnlockClothes(playerModel.NowSelectClothesId, null, DoUnlockClothes);
                }
            }
        }
    }
}
