/*
 * One purchasable gift-bag entry in the gift list. GiftBagPanel sets Id and the price text after
 * cloning it, and a click on buyButton plays UI sound 14024 and runs BuyGiftBag for that Id.
 * BuyGiftBag branches on the configured GiftBagEnum. Hero and recharge bags start an SMS purchase
 * through AndroidSDKManager with a success and a fail callback, shop bags are paid with an in-game
 * item, and the two remaining handled types go through BuyAndRechargeUtil.SMSBuyItemGift.
 */
using UnityEngine;

public class Gift : MonoBehaviour
{
    public Transform buyButton;
    public GameObject thisGift;
    public UILabel priceLabel;
    /// <summary>
    /// Config id of the gift bag this entry shows. It stays 0 until the Id setter runs, so a click
    /// before that would look up bag 0.
    /// </summary>
    private int id;

    public int Id
    {
        get
        {
            return id;
        }
        set
        {
            id = value;
        }
    }

    void Start()
    {
        UIEventListener.Get(buyButton.gameObject).onClick += BuyGiftHandler;
    }

    void BuyGiftHandler(GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(14024);
        BuyGiftBag(id);
    }

    public void BuyGiftBag(int modelId)
    {
        GiftBagModel model = ConfigContext.GetInstance().GetGiftBagModelById(modelId);
         GiftBagEnum type = model.Type;
        switch (type)
        {
            case GiftBagEnum.HeroGift:
                HeroModel hero = ConfigContext.GetInstance().GetHeroByID(model.HeroId);
                // The SMS purchase starts only on Android, and on other platforms this case does
                // nothing. The bag Id is passed as the request id, so BuyMYYGiftSuccess and
                // BuyMYYGiftFail receive a gift-bag id.
                if (Application.platform == RuntimePlatform.Android)
                {
                    AndroidSDKManager.GetInstance().SMSBuyItems(hero.getUnLockSMSId().ToString(), BuyMYYGiftSuccess, BuyMYYGiftFail, model.Id);
                }

                break;
            case GiftBagEnum.Recharge:
                // Goods holds a recharge id as text, and int.Parse throws if it is not a plain
                // integer. Here rm.Id is passed on, so the callbacks receive a recharge id, not
                // the bag id.
                RechargeModel rm = ConfigContext.GetInstance().GetRechargeById(int.Parse(model.Goods));
                if (Application.platform == RuntimePlatform.Android)
                {
                    AndroidSDKManager.GetInstance().SMSBuyItems(rm.SMSNum.ToString(), BuyXianGouYouHuiSucess, BuyXianGouYouHuiFail,rm.Id);
                }
                break;
            case GiftBagEnum.ShopItem:
                ShopModel sModel = ConfigContext.GetInstance().GetShopById(int.Parse(model.Goods));
                int itemId = sModel.getPriceItemId();
                int num = sModel.getPriceItemCount();
                // Items are granted only when Buy returns true. Each key/value pair of getItemsDic
                // is then saved as an item id and its count.
                if (BuyAndRechargeUtil.Buy(itemId, num, null))
                {
                    foreach (System.Collections.Generic.KeyValuePair<int, int> item in sModel.getItemsDic())
                        BuyAndRechargeUtil.SaveItem(item.Key, item.Value);
                    LoadingController.Instance.LogOut();
                }
                break;
            case GiftBagEnum.CunZhangZhuFu:
                // These cases pass the field id rather than modelId. BuyGiftHandler calls with id,
                // so both are equal on that path.
                BuyAndRechargeUtil.SMSBuyItemGift(id);
                break;
            case GiftBagEnum.ZhiZunDaoJuLiBao:
                BuyAndRechargeUtil.SMSBuyItemGift(id);
                break;
        }
    }

    public void BuyMYYGiftSuccess(int modelId)
    {
        Debug.Log("buy myy success....");
        GiftBagModel model = ConfigContext.GetInstance().GetGiftBagModelById(modelId);

        // Goods is a ';'-separated list of ','-separated entries: kind 1 unlocks clothes by id (the
        // pack is paid, so with no second charge), kind 2 saves an item with id and count, e.g.
        // "1,5;2,7,3" unlocks clothes 5 and adds 3 of item 7. Any other kind is skipped.
        string[] arr = model.Goods.Split(new char[] { ';' });
        for (int i = 0; i < arr.Length; i++)
        {
            string[] goods = arr[i].Split(new char[] { ',' });
            if (int.Parse(goods[0]) == 1)
            {
                BuyAndRechargeUtil.SaveUnlockHeroClothes(ConfigContext.GetInstance().GetClothesModelById(int.Parse(goods[1])));
            }
            if (int.Parse(goods[0]) == 2)
            {
                BuyAndRechargeUtil.SaveItem(int.Parse(goods[1]),int.Parse(goods[2]));
            }
        }
        // After granting, the hero info UI is notified and LoadingController.LogOut is called. The
        // purchase is then reported with the bag's SMS value, the converted current time and
        // status 1, while BuyMYYGiftFail reports the same with status 0.
        NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.OnShowHeroInfo, null);
        LoadingController.Instance.LogOut();
        string cDateTime = BuyAndRechargeUtil.ConvertDateTimeInt(System.DateTime.Now).ToString();
        int SMSNum = model.SMS;
        LoadingController.Instance.UpLoadRecharge(SMSNum, cDateTime, 1);
        // An IsDisappear of 1 deactivates the entry and sends OnRepositoin, the same name as
        // GiftBagPanel's method that calls UIGrid.Reposition.
        if (model.IsDisappear == 1)
        {
            Hide();
            NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.OnRepositoin, null);
        }
        
    }


    public void BuyMYYGiftFail(int modelId)
    {
        Debug.Log("buy myy fail....");
        GiftBagModel model = ConfigContext.GetInstance().GetGiftBagModelById(modelId);
        string cDateTime = BuyAndRechargeUtil.ConvertDateTimeInt(System.DateTime.Now).ToString();
        int SMSNum = model.SMS;
        LoadingController.Instance.UpLoadRecharge(SMSNum, cDateTime, 0);
    }

    public void Hide()
    {
        thisGift.SetActive(false);
    }

    public void ChangePriceLabel(string price)
    {
        priceLabel.text = price.ToString();
    }

    //购买限购优惠成功
    public void BuyXianGouYouHuiSucess(int modelId)
    {
        BuyAndRechargeUtil.RechargeSuccess(modelId);
        // modelId here is the recharge id passed in BuyGiftBag, so the bag itself is found through
        // the field id.
        GiftBagModel model = ConfigContext.GetInstance().GetGiftBagModelById(id);
        Debug.Log("xian gou you hui-->"+model.IsDisappear);
        if (model.IsDisappear == 1)
        {
            Hide();
            NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.OnRepositoin, null);
        }
    }

    public void BuyXianGouYouHuiFail(int modelId)
    {
        BuyAndRechargeUtil.RechargeFail(modelId);
    }
}
