/*
 * Drives one row of the shop list. Setters fill in its icons, price and owned count, and a click
 * on its buy button buys the shop entry whose id is in toolId. A click is ignored while the shared
 * PlayerSession.isBuyItem flag is set. On success the bought items are saved, statistics are sent,
 * an alert is shown and the UI is told to refresh item counts.
 */
using UnityEngine;

public class Item : GameBasePanel
{
    public UISprite iconSprite;
    public UISprite iconSmallSprite;
    public UISprite saleTypeIconSprite;
    public UILabel priceLabel;
    public UILabel count;
    public UILabel CountText;
    public GameObject Mix;
    public GameObject countParent;
    public UILabel itemUseDescLabel; 

    #region model
    public Transform buyToolsButton;

    private int _toolId;
    /// <summary>
    /// Id of the shop entry this row sells, used by GetShopById when buying; ItemPopupPanel sets it
    /// from ShopModel.Id.
    /// </summary>
    public int toolId
    {
        get { return _toolId; }
        set { _toolId = value; }
    }

    private int _price;
    /// <summary>
    /// Price count copied from the shop entry; DoBuyItem reads the price from the ShopModel again
    /// instead of from this value.
    /// </summary>
    public int price
    {
        get { return _price; }
        set { _price = value; }
    }

    private int _saleType;
    #endregion
    #region operation
    void Start()
    {
        UIEventListener.Get(buyToolsButton.gameObject).onClick += BuyItemsHandler;
    }

    void BuyItemsHandler(GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(14024);
        if (PlayerSession.getInstance().isBuyItem)
            return;
        DoBuyItem();
    }

    /// <summary>
    /// Sets isBuyItem first and clears it only at the end of the branch where Buy returns true.
    /// DoBuyItem is handed to Buy as a delegate, so Buy can call back into this method.
    /// </summary>
    void DoBuyItem()
    {
        PlayerSession.getInstance().isBuyItem = true;
        ShopModel shopModel = ConfigContext.GetInstance().GetShopById(toolId);
        int priceItemId = shopModel.getPriceItemId();
        int priceItemCount = shopModel.getPriceItemCount();
        if (BuyAndRechargeUtil.Buy(priceItemId, priceItemCount, DoBuyItem))
        {
            // Each key of getItemsDic is an item id and its value the quantity bought; for
            // example, an entry of 3 under key a saves 3 of item a. The balance logged for the
            // price currency is read after Buy has run.
            System.Collections.Generic.Dictionary<int, int> itemsDic = shopModel.getItemsDic();
            foreach (System.Collections.Generic.KeyValuePair<int, int> item in itemsDic)
            {
                BuyAndRechargeUtil.SaveItem(item.Key, item.Value);
                DataEyeEvent.GetInstance().ItemStatistics(ItemStatisticalWayEnum.Buy, (ItemTypeStaticEnum)item.Key, string.Empty, item.Value, priceItemCount, (VirtualMoneyEnum)priceItemId, ItemStatisticalReasonEnum.Buy);
                DataEyeEvent.GetInstance().VirtualMonetaryProduceStatistics(VirtualGoodsSourceStatisticalTypeEnum.Consume, VirtualMoneyReason.ItemBuy, (VirtualMoneyEnum)priceItemId, priceItemCount, PlayerSession.getInstance().GetItemModelById(priceItemId).getCount());
                if (PlayerSession.getInstance().IsViewSuperMaketOnPausePop)
                {
                    DataEyeEvent.GetInstance().BuyEachItemOnPausePopDistribute((ItemTypeStaticEnum)item.Key);
                }
            }
            if (PlayerSession.getInstance().IsViewSuperMaketOnPausePop)
            {
                DataEyeEvent.GetInstance().BuyItemOnPausePop();
            }
            BuyAndRechargeUtil.SaveBuyItemAchieve(shopModel);
            AlertTextModel alertTextModel = ConfigContext.GetInstance().GetAlertTextById(12009);
            Alert.ShowSingle(alertTextModel.getText(), alertTextModel.getTime());
            NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.OnShowItemCount, null);
            LoadingController.Instance.LogOut();
            PlayerSession.getInstance().isBuyItem = false;
        }
    }
    #endregion
    #region interface

    public void SetCuontLabel(string counts)
    {
        count.text = counts;
    }

    public void HideCountLabel()
    {
        countParent.SetActive(false);
        Mix.gameObject.SetActive(true);
    }

    /// <summary>
    /// The large and small icons always share the same sprite name.
    /// </summary>
    public void SetIconSprite(string icon)
    {
        iconSprite.spriteName = icon;
        iconSmallSprite.spriteName = icon;
    }

    public void SetPrice(string price)
    {
        priceLabel.text = price;
    }

    public void SetSaleTypeSprite(string itemName)
    {
        saleTypeIconSprite.spriteName = itemName;
    }

    public void SetItemUseDesc(string desc)
    {
        if (itemUseDescLabel != null) { itemUseDescLabel.text = desc; }
    }
    #endregion
}
