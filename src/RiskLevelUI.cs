/*
 * Draws one level button on the level-select screen from two RiskLevelModel objects, cModel and
 * pModel. ChangeUI must run first: it stores both models and the popup callback, greys out and
 * disables locked levels, colours unlocked ones yellow below level 10 and red from level 10 up,
 * and shows copper, silver and gold cups for stars earned. A click on an unlocked level passes
 * both models to the callback.
 */
using UnityEngine;

public class RiskLevelUI : MonoBehaviour
{

    //  关卡等级图片
    public UISprite riskLevelIcon;
    //  关卡完成的杯子数目    
    public UISprite[] riskLevelStarCount;
    //  打开关卡界面的Button
    public Transform button;
    public TweenScale animation;

    public delegate void OpenPop(RiskLevelModel cModel, RiskLevelModel pModel);
    /// <summary>
    /// Assigned in ChangeUI. When it is null, clicks do nothing.
    /// </summary>
    public OpenPop openRiskLevelPop;
    //  存储RiskLevelId
    private int riskLevelId;
    //  关卡等级对应的图片
    private string yellowIcon = "LevelIcon_Yellow";
    private string redIcon = "LevelIcon_Red";
    private string greyIcon = "LevelIcon_Grey";

    //  杯子图片
    private string greyCup = "GreyCup_150";
    private string goldCup = "GoldCup_150";
    private string silverCup = "SilverCup_150";
    private string copperCup = "CopperCup_150";

    //  控制是否解锁
    private bool isUnlock;

    private RiskLevelModel _cModel;
    private RiskLevelModel _pModel;

    private void Start()
    {
        UIEventListener.Get(button.gameObject).onClick += StartRiskLevel;
    }

    public void ChangeUI(RiskLevelModel cModel, RiskLevelModel pModel, int level, OpenPop function)
    {
        this.openRiskLevelPop = function;

        this._cModel = cModel;
        this._pModel = pModel;

        //  设置关卡id
        this.riskLevelId = cModel.Id;

        //  设置关卡解锁状态
        this.isUnlock = pModel.IsUnlock == 1 ? true : false;

        // The collider is only updated inside this check, so without a riskLevelIcon the button
        // keeps its previous collider state.
        if (null != riskLevelIcon)
        {
            //  如果当前关卡未解锁
            if (pModel.IsUnlock == 0)
            {
                //  关卡ICON
                button.GetComponent<BoxCollider>().enabled = false;
                riskLevelIcon.spriteName = greyIcon;
            }
            else
            {
                //  关卡ICON
                button.GetComponent<BoxCollider>().enabled = true;
                // Level 9 gets the yellow icon, and level 10 or higher gets the red one.
                if (level < 10)
                    riskLevelIcon.spriteName = yellowIcon;
                else
                    riskLevelIcon.spriteName = redIcon;
            }
        }

        //  判断已完成的杯子数目
        for (int i = 0; i < this.riskLevelStarCount.Length; i++)
        {
            // Cup i is coloured when i is below StarCount. With StarCount 2, slot 0 turns copper,
            // slot 1 silver and slot 2 grey.
            if (i < pModel.StarCount && pModel.StarCount != 0)
            {
                // Indexes past 2 keep this copper default.
                string cup = copperCup;
                switch (i)
                {
                    case 0:
                        cup = copperCup;
                        break;
                    case 1:
                        cup = silverCup;
                        break;
                    case 2:
                        cup = goldCup;
                        break;
                }
                this.riskLevelStarCount[i].spriteName = cup;
            }
            else
            {
                riskLevelStarCount[i].spriteName = greyCup;
            }
        }
    }

    private void StartRiskLevel(GameObject go)
    {
        // Locked levels ignore clicks even if the collider is enabled.
        if (!this.isUnlock)
        {
            return;
        }

        if (this.openRiskLevelPop != null)
        {
            //  点击Button时   打开相应的风险模式的弹出界面
            this.openRiskLevelPop(this._cModel, this._pModel);
        }
    }

    //  执行动画
    public void SetAnimation(bool flag)
    {
        animation.enabled = flag;
    }

    //  动态修改Widget的Depth
    public void DeltaWidgetDepth(int deltadepth)
    {
        // The icon and every cup shift by the same amount, so their stacking order relative to
        // each other is kept.
        this.riskLevelIcon.depth += deltadepth;
        foreach (UISprite us in this.riskLevelStarCount)
        {
            us.depth += deltadepth;
        }
    }

    public void DiyUI()
    {
        // Each call raises every cup by 25 local units, so repeated calls add up.
        Vector3 v3 = new Vector3(0, 25, 0);
        foreach (UISprite us in this.riskLevelStarCount)
        {
            us.transform.localPosition += v3;
        }
    }
}
