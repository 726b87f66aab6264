/*
 * Shows the level-up screen for the hero in PlayerSession.selectHeroId: a 3D model and name built
 * from the hero's selected clothes, its passive skill names, and the current level's stars, hearts
 * and bonus beside the next level's, with the next level's cost. OnEnable rebuilds everything from
 * PlayerSession and ConfigContext, and UpdateUpgrageInfo switches the layout between below FullLv
 * and at FullLv. A level-up click charges the cost through BuyAndRechargeUtil.Buy, writes the new
 * level and HP back to PlayerSession and redraws. The full-level button hands the work to
 * BuyAndRechargeUtil.FullLvUp, with the redraw as its callback. nowHeroId is set on each redraw
 * and read by LevelUp.
 */
using System;
using System.Collections.Generic;

using com.P31.Spark.Base;
using UnityEngine;
using DataAccess;

public class NewUpgradePanel:MonoBehaviour
{
    public Transform heromodel;
    public Transform bestviewformodel;

    public UILabel heroNameLabel;
    public UISprite heroIcon;
    public UILabel tianFuSkill;
    public UILabel specialSkill;
    public GameObject oldLvGameObject;
    public UISprite[] oldStarSprites;
    public UILabel oldHpLabel;
    public UISprite[] oldHpSprites;
    public UILabel oldStarAdditionLabel;

    public GameObject newLvGameObject;
    public UISprite[] newStarSprites;
    public UILabel newHpLabel;
    public UISprite[] newHpSprites;
    public UILabel newStarAdditionLabel;

    public UISprite levelUpCostIcon;
    public UILabel levelUpCostNum;

    public Transform levelUpButton;
    public Transform fullLevelButton;

    public GameObject haveFullLvGameObject;

    public GameObject costLabel;

    public string starName = "N115_LevelStar";
    public string kongXinStar = "N115_LevelStarBottom";

    public string shiXinHp = "HeartFull";
    public string kongXinHp = "HeartNull";
    public string banXinHp = "HeartHarf";

    /// <summary>
    /// Cached from selectHeroId on every redraw; LevelUp uses this value, not the session's current
    /// selection.
    /// </summary>
    private int nowHeroId;

    public GameObject mask_TransParentsForSetting;

    public GameObject gesture;

    public UISprite levelButtonSprite;
    public UILabel levelButtonLabel;

    void Start()
    {

        // Start runs once per component, so each handler is added a single time even though the
        // panel is enabled repeatedly.
        UIEventListener.Get(levelUpButton.gameObject).onClick += LevelUpHandler;
        UIEventListener.Get(fullLevelButton.gameObject).onClick += FullLevelHandler;

        // The gesture hint shows only while the upgrade guide flag is 0; LevelUp saves the flag
        // and hides the hint after the first successful upgrade.
        if (PlayerSession.getInstance().PlayerInfo.IsFinishNonCompulsoryUpgradeGuide == 0)
        {
            Guide();
        }
    }

    void OnEnable()
    {       
        OnShowHeroLevelInfo();
    }

    private void Guide()
    {
        gesture.SetActive(true);
    }

    private void ResetGuide()
    {
        gesture.SetActive(false);
    }

    private void OnShowHeroLevelInfo()
    {
        nowHeroId = PlayerSession.getInstance().selectHeroId;
        // The config record supplies the passive skill list, while the player's record holds the
        // level and selected clothes used for everything else.
        HeroModel heroModel = ConfigContext.GetInstance().GetHeroByID(nowHeroId);

        HeroModel playerHeroModel = PlayerSession.getInstance().GetHeroModelById(nowHeroId);
        ClothesModel clothesModel = ConfigContext.GetInstance().GetClothesModelById(playerHeroModel.NowSelectClothesId);        

        if (heroNameLabel != null)
        {           
            heroNameLabel.text = clothesModel.getShowName();
        }

        if (heroIcon != null)
        {
            heroIcon.spriteName = clothesModel.getBigIcon();
        }
  
        // Old children are destroyed first so only one model sits under heromodel after repeated
        // redraws.
        GameObject hero_prefab = GameAssetPool.GetInstance().GetPrefab(clothesModel.getClothesName(), clothesModel.getAssetPass());
        GameObjectUtil.DestroyChildren(heromodel);
        Transform model = GameObjectUtil.InstantiateObject(hero_prefab.transform);
        model.transform.parent = heromodel;
        // The model stays inactive while it takes heromodel's layer and bestviewformodel's local
        // pose, then is shown with its children on the same layer.
        model.gameObject.SetActive(false);
        
        int heromodel_layer = heromodel.gameObject.layer;
        model.gameObject.layer = heromodel_layer;
        model.transform.localPosition = bestviewformodel.localPosition;
        model.transform.localRotation = bestviewformodel.localRotation;
        model.transform.localScale = bestviewformodel.localScale;
        GameObjectUtil.CopyParentLayerToChildren(model);

        model.gameObject.SetActive(true);

        // The prefab root must carry an Animator; it plays slowed to 0.8 with the isDisplayVictory
        // flag set.
        Animator animator = model.GetComponent<Animator>();
        animator.speed = 0.8f;
        animator.SetBool("isDisplayVictory", true);

        // Starts as null: with no passive skills the label gets null, otherwise C# treats null as
        // empty in concatenation, so skills A and B give "A  B  " with two spaces after each name.
        string tianFuString = null;
        List<int> skillList = heroModel.getPassiveSkillList();
        if (skillList.Count != 0)
        {
            for (int i = 0; i < skillList.Count; i++)
            {
                SkillModel skillModel = ConfigContext.GetInstance().GetSkillById(skillList[i]);
                tianFuString += skillModel.getShowName() + "  ";
            }
        }
        tianFuSkill.text = tianFuString;
       
        // getAddHp() == 1 shows specialSkill here and adds one extra heart to both sides in
        // UpdateUpgrageInfo.
        if (clothesModel.getAddHp() == 1)
        {
            specialSkill.gameObject.SetActive(true);
        }
        else
        {
            specialSkill.gameObject.SetActive(false);
        }
        
        UpdateUpgrageInfo(playerHeroModel.Level, playerHeroModel,clothesModel);
    }

    private void UpdateUpgrageInfo(int nowLevel, HeroModel pModel, ClothesModel clothesModel)
    {        
        // The left side shows nowLevel and the right side nowLevel + 1; at or above FullLv the
        // buttons and cost are hidden and only the left side and the full-level marker remain.
        if (nowLevel >= PlayerSession.getInstance().FullLv)
        {
            haveFullLvGameObject.SetActive(true);
            costLabel.SetActive(false);
            levelUpButton.gameObject.SetActive(false);
            fullLevelButton.gameObject.SetActive(false);
        }
        else
        {
            costLabel.SetActive(true);
            haveFullLvGameObject.SetActive(false);
            levelUpButton.gameObject.SetActive(true);
            fullLevelButton.gameObject.SetActive(true);
        }

        //这里隐藏了所有的心心
        for (int i = 0; i < oldHpSprites.Length; i++)
        {
            // Every heart is hidden first, and the loops below reactivate only fullHp of them.
            // newHpSprites is indexed with oldHpSprites' length, so it needs at least as many
            // entries.
            oldHpSprites[i].gameObject.SetActive(false);
            newHpSprites[i].gameObject.SetActive(false);
        }

        //满级色数据
        HeroLvModel fullLvModel = ConfigContext.GetInstance().GetHeroLvByLv(PlayerSession.getInstance().FullLv);
        //当前色数据
        HeroLvModel nowLvModel = ConfigContext.GetInstance().GetHeroLvByLv(nowLevel);

        //先左边旧属性
        //把表的全部显示出来先
        for (int i = 0; i < oldStarSprites.Length; i++)
        {
            oldStarSprites[i].gameObject.SetActive(true);
            // Stars are filled up to the level: with nowLevel 3 and five star sprites, indexes 0
            // to 2 are filled and 3 to 4 are empty.
            if (i < nowLevel)
            {
                oldStarSprites[i].spriteName = starName;               
            }
            else
            {
                oldStarSprites[i].spriteName = kongXinStar;
            }
        }

        int nowHp = 0;
        // fullHp is the heart count at FullLv and sets how many hearts show on both sides, so the
        // hearts still missing appear as empty ones; one is added for getAddHp() clothes.
        int fullHp = fullLvModel.HP;

        if (clothesModel.getAddHp() == 1)
        {
            nowHp = nowLvModel.HP + 1;
            fullHp = fullHp + 1;
        }
        else
        {
            nowHp = nowLvModel.HP;
        }

        for (int i = 0; i < fullHp; i++)
        {
            oldHpSprites[i].gameObject.SetActive(true);
            if (i < nowHp)
            {
                oldHpSprites[i].spriteName = shiXinHp;
            }
            else if (i == nowHp)
            {
                // The heart just after the full ones is half only at levels 2 and 4. Example: HP
                // 2, fullHp 4 and level 2 give full, full, half, empty; at level 3 the third heart
                // would be empty.
                if (nowLevel == 2 || nowLevel == 4)
                {
                    oldHpSprites[i].spriteName = banXinHp;
                }
                else
                {
                    oldHpSprites[i].spriteName = kongXinHp;
                }
            }
            else
            {
                oldHpSprites[i].spriteName = kongXinHp;
            }
        }
        if (oldStarAdditionLabel != null)
        {
            // GoldCoinAddition is scaled by 100 so a fraction is shown as a percentage.
            oldStarAdditionLabel.text = "表现 +" + nowLvModel.GoldCoinAddition * 100 + "%";
        }


        // At full level the whole right-hand preview and the cost are hidden, since there is no
        // next level to show.
        if (nowLevel >= PlayerSession.getInstance().FullLv)
        {
            //满级的时候
            //升级消耗 满级不显示
            //因为满级，所以右边全隐藏
            for (int i = 0; i < newStarSprites.Length; i++)
            {
                newStarSprites[i].gameObject.SetActive(false);
            }
            for (int i = 0; i < newHpSprites.Length; i++)
            {
                newHpSprites[i].gameObject.SetActive(false);
            }
            newStarAdditionLabel.gameObject.SetActive(false);

            levelUpCostIcon.gameObject.SetActive(false);
            levelUpCostNum.gameObject.SetActive(false);

            newLvGameObject.gameObject.SetActive(false);

        }
        else
        {
            //未满级色

            int nextLv = nowLevel + 1;
            // The next level's row gives the preview hearts, bonus and cost.
            HeroLvModel nextLvModel = ConfigContext.GetInstance().GetHeroLvByLv(nextLv); 
    
            for (int i = 0; i < newStarSprites.Length; i++)
            {
                newStarSprites[i].gameObject.SetActive(true);
                if (i < nextLv)
                {
                    newStarSprites[i].spriteName = starName;
                }
                else
                {
                    newStarSprites[i].spriteName = kongXinStar;
                }
            }
            newStarAdditionLabel.gameObject.SetActive(true);

            if (clothesModel.getAddHp() == 1)
            {
                // nowHp is reused for the next level's heart count, while fullHp is kept so both
                // sides show the same number of heart slots.
                nowHp = nextLvModel.HP + 1;
            }
            else
            {
                nowHp = nextLvModel.HP;
            }

            for (int i = 0; i < fullHp; i++)
            {
                newHpSprites[i].gameObject.SetActive(true);
                if (i < nowHp)
                {
                    newHpSprites[i].spriteName = shiXinHp;
                }
                else if (i == nowHp)
                {
                    // The half-heart rule uses nextLv here, matching the left side's use of
                    // nowLevel.
                    if (nextLv == 2 || nextLv == 4)
                    {
                        newHpSprites[i].spriteName = banXinHp;
                    }
                    else
                    {
                        newHpSprites[i].spriteName = kongXinHp;
                    }
                }
                else
                {
                    newHpSprites[i].spriteName = kongXinHp;
                }
            }
            if (newStarAdditionLabel != null)
            {
                newStarAdditionLabel.text = "表现分加成" + nextLvModel.GoldCoinAddition * 100 + "%";
            }

            newLvGameObject.gameObject.SetActive(true);
            levelUpCostIcon.gameObject.SetActive(true);
            levelUpCostNum.gameObject.SetActive(true);
            // LvUpCost is an "itemId,price" pair; int.Parse throws on non-numeric text, and a
            // missing price throws IndexOutOfRangeException.
            String[] cost = nextLvModel.LvUpCost.Split(',');
            int itemId = int.Parse(cost[0]);
            int price = int.Parse(cost[1]);

            ItemModel costModel = ConfigContext.GetInstance().GetItemById(itemId);
            levelUpCostIcon.spriteName = costModel.getIcon();
            levelUpCostNum.text = price.ToString();            
        }
       
    }

    void LevelUpHandler(GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(14024);
        LevelUp();
    }

    private void LevelUp()
    {   
        // Re-reads the player's record for nowHeroId on each call instead of holding a model
        // between calls.
        HeroModel pModel = PlayerSession.getInstance().GetHeroModelById(nowHeroId);
        ClothesModel clothesModel = ConfigContext.GetInstance().GetClothesModelById(pModel.NowSelectClothesId);
        //满级判断
        if (pModel.Level >= PlayerSession.getInstance().FullLv)
        {
            OnShowHeroLevelInfo();
            AlertTextModel alertTextModel = ConfigContext.GetInstance().GetAlertTextById(12006);
            Alert.ShowSingle(alertTextModel.getText(), alertTextModel.getTime());
            return;
        }
 
        if (pModel.Level < PlayerSession.getInstance().FullLv)
        {   //升级
            // Cost comes from the row of the level being reached, the same row UpdateUpgrageInfo
            // used for the displayed price.
            HeroLvModel upLvModel = ConfigContext.GetInstance().GetHeroLvByLv(pModel.Level + 1);

            String lvupcost = upLvModel.LvUpCost;
            String[] cost = lvupcost.Split(',');
            int itemId = int.Parse(cost[0]);
            int price = int.Parse(cost[1]);

            // LevelUp itself is passed to Buy as a callback; the level changes here only when Buy
            // returns true.
            if (BuyAndRechargeUtil.Buy(itemId, price, LevelUp))
            {
                if (PlayerSession.getInstance().PlayerInfo.IsFinishNonCompulsoryUpgradeGuide == 0)
                {
                    PlayerSession.getInstance().SaveFinishNonCompulsoryUpgradeGuide();
                    if (gesture.activeSelf)
                    {
                        ResetGuide();
                    }
                }

                // itemId is cast to VirtualMoneyEnum, so cost item ids must match that enum; the
                // count passed is the player's holding read after Buy.
                DataEyeEvent.GetInstance().VirtualMonetaryProduceStatistics
                    (VirtualGoodsSourceStatisticalTypeEnum.Consume, VirtualMoneyReason.RoleUpgrade, (VirtualMoneyEnum)itemId, price, PlayerSession.getInstance().GetItemModelById(itemId).getCount());
               
                // Level and HP are updated in memory and saved before the redraw, which reads the
                // hero back through PlayerSession.
                pModel.Level = pModel.Level + 1;
                pModel.HP = upLvModel.HP;
                PlayerSession.getInstance().SaveHeroLevel(nowHeroId, pModel.Level, pModel.HP);
                OnShowHeroLevelInfo();
                                
                // Only the upgrade that lands exactly on FullLv triggers the achievement change
                // and the full-level alert.
                if (pModel.Level == PlayerSession.getInstance().FullLv)
                {
                    AchievementController.getInstance().ChangeRoleFullLvAchieve(1);
                    AlertTextModel alertTextModel = ConfigContext.GetInstance().GetAlertTextById(12006);
                    Alert.ShowSingle(alertTextModel.getText(), alertTextModel.getTime());
                }
                else
                {
                    AlertTextModel alertTextModel = ConfigContext.GetInstance().GetAlertTextById(12003);
                    Alert.ShowSingle(alertTextModel.getText(), alertTextModel.getTime());
                }

                // Refreshes the main menu's hero display when that panel exists.
                if (MainMenuPanel.main != null)
                {
                    MainMenuPanel.main.OnShowHeroInfo();
                }

                //数据收集
                if (pModel.Id == MyParameter.xyyHeroId)
                {
                    DataEyeEvent.GetInstance().EachRoleLevelDistribute(HeroTypeEnum.XYY, pModel.Level);
                }
                if (pModel.Id == MyParameter.lyyHeroId)
                {
                    DataEyeEvent.GetInstance().EachRoleLevelDistribute(HeroTypeEnum.LYY, pModel.Level);
                }
                if (pModel.Id == MyParameter.myyHeroId)
                {
                    DataEyeEvent.GetInstance().EachRoleLevelDistribute(HeroTypeEnum.MYY, pModel.Level);
                }
                if (pModel.Id == MyParameter.xhhHeroId)
                {
                    DataEyeEvent.GetInstance().EachRoleLevelDistribute(HeroTypeEnum.XHH, pModel.Level);
                }
                if (pModel.Id == MyParameter.xxxHeroId)
                {
                    DataEyeEvent.GetInstance().EachRoleLevelDistribute(HeroTypeEnum.XXX, pModel.Level);
                }

                if (pModel.Id == MyParameter.fyyHeroId)
                {
                    DataEyeEvent.GetInstance().EachRoleLevelDistribute(HeroTypeEnum.FYY, pModel.Level);
                }
            }
        }
    }

    void FullLevelHandler(GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(14024);
        // The full-level purchase is left to BuyAndRechargeUtil, which is given
        // OnShowHeroLevelInfo to redraw this panel.
        BuyAndRechargeUtil.FullLvUp(OnShowHeroLevelInfo);
    }
}
