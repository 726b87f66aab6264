/*
 * Draws one purchasable recharge entry. UpdateUI copies a RechargeModel into its labels and
 * sprites, skipping any that are unassigned, and the buy button passes that model to
 * BuyAndRechargeUtil.Recharge. With isRechargeTips set, the same component works as a standalone
 * tips popup that hides itself after buying or closing. It then shows the 3D models of both popup
 * controllers again.
 */
using UnityEngine;
using DataAccess;

public class RechargeUI : MonoBehaviour
{
    /// <summary>
    /// Null until UpdateUI runs; a buy click before then skips the Recharge call.
    /// </summary>
    private RechargeModel rechargeModel;

    public UISprite iconSprite;
    public UILabel discountLabel;
    public GameObject discountGameObject;
    public UILabel nameLabel;
    public UISprite itemIconSprite;
    public UILabel itemNumLabel;
    public UILabel showPricelabel;
    public Transform buyButton;

    public GameObject rechargeTipsCloseButton;
    public bool isRechargeTips;

    void Start()
    {
        UIEventListener.Get(buyButton.gameObject).onClick += BuyButtonHandler;
        // The close button is wired only in tips mode and only when one is assigned.
        if (isRechargeTips && rechargeTipsCloseButton != null)
        {
            UIEventListener.Get(rechargeTipsCloseButton.gameObject).onClick += CloseButtonHandler;
        }
    }

    private void CloseButtonHandler(GameObject go)
    {
        // Closing resets BuyAndRechargeUtil's delegates and, when the tips were opened during
        // gameplay, clears that flag and restarts the gameplay countdown.
        BuyAndRechargeUtil.ResetDelegate();
        this.gameObject.SetActive(false);
        if (PlayerSession.getInstance().IsShowRechargeTipsOnGamePlay)
        {
            PlayerSession.getInstance().IsShowRechargeTipsOnGamePlay = false;
            if (PopViewGamePlayControl.getInstance() != null)
            {
                PopViewGamePlayControl.getInstance().StartCountDownTime();
            }
        }
        //短代失败后 不能选择其他获取币方式了
        PlayerSession.getInstance().IsDuanDaiBuyItem = 0;
        // Both purchase flags are reset on every close, whether or not a purchase was tried.
        PlayerSession.getInstance().isBuyItem = false;

        if (PopViewGamePlayControl.getInstance() != null)
        {
            PopViewGamePlayControl.getInstance().Show3Dmodel(true);
        }

        if (PopViewCloseControl.GetInstance() != null)
        {
            PopViewCloseControl.GetInstance().Show3Dmodel(true);
        }
    }

    public void UpdateUI(RechargeModel model)
    {
        rechargeModel = model;
        if (iconSprite != null)
        {
            iconSprite.spriteName = model.Icon;
        }

        // Discount is text: exactly "0" hides the discount badge, and any other value, including
        // an empty string, is shown as is.
        if ("0".Equals(model.Discount))
        {
            if(discountGameObject != null)
            { 
                discountGameObject.SetActive(false);
            }
        }
        else
        {
            if (discountGameObject != null)
            {
                discountGameObject.SetActive(true);
            }
            if (discountLabel != null)
            {
                discountLabel.text = model.Discount;
            }
        }

        if (nameLabel != null)
        {
            nameLabel.text = model.Name;
        }
        // The item model is used without a null check, so model.ItemId must exist in the item
        // config.
        ItemModel itemModel = ConfigContext.GetInstance().GetItemById(model.ItemId);
        if (itemIconSprite != null)
        {
            itemIconSprite.spriteName = itemModel.getIcon();
        }

        if (itemNumLabel != null)
        {
            itemNumLabel.text = model.ItemNum.ToString();
        }

        if (showPricelabel != null)
        {
            showPricelabel.text = model.getShowPrice().ToString();
        }
    }

    private void BuyButtonHandler(GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(14024);

        // While a recharge is already in progress, an alert is shown and nothing else happens; a
        // tips popup stays open.
        if (LoadingController.Instance.loginProxy.GetIsNowRecharge())
        {
            AlertTextModel textModel = ConfigContext.GetInstance().GetAlertTextById(12038);
            Alert.ShowSingle(textModel.getText(), textModel.getTime());
            return;
        }

        if (rechargeModel != null)
        {
            BuyAndRechargeUtil.Recharge(rechargeModel, true);
        }

        //regain
        if (isRechargeTips)
        {
            // In tips mode the popup hides right after starting the recharge, whatever its
            // outcome.
            this.gameObject.SetActive(false);

            if (PopViewGamePlayControl.getInstance() != null)
            {
                PopViewGamePlayControl.getInstance().Show3Dmodel(true);
            }

            if (PopViewCloseControl.GetInstance() != null)
            {
                PopViewCloseControl.GetInstance().Show3Dmodel(true);
            }
        }


    }
}
