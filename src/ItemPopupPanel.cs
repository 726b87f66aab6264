/*
 * Runs the item shop popup, opened from the main menu or during gameplay. OnSetItemUIType records
 * where it was opened and picks the view. In gameplay, a gift-pack view is shown once if the
 * session flag asks for it and the pack is not yet bought. Otherwise the normal list is rebuilt
 * from the shop config by the ShowShop coroutine. The recorded type later decides which controller
 * hides the popup; a gameplay close also refreshes the gameplay panel and restarts its countdown.
 */
using UnityEngine;
using System.Collections;
using Assets.Scripts.Model;
using System.Linq;

public class ItemPopupPanel : GameBasePanel
{
    public Transform closeMenu;
    public Transform closeMenu2;
    public Transform panelParent;
    public GameObject toolsPrefab;
    public GameObject normalBuyItemsGameObject;
    public GameObject zhiZunDaoJuLiBaoGameObject;
    ItemBuyUIType                  itemBuyType;

    void Start()
    {
        UIEventListener.Get(closeMenu.gameObject).onClick += ClosePopupHandler;
        UIEventListener.Get(closeMenu2.gameObject).onClick += CloseSMSPopupHandler;
    }

    /// <summary>
    /// isShowZhiZuDaoJuLiBao is cleared after the gift pack is shown, so the next gameplay opening
    /// shows the normal list. Types other than GamePlay and Main turn neither view on; only the
    /// stored type changes.
    /// </summary>
    public void OnSetItemUIType(ItemBuyUIType type)
    {
        this.itemBuyType = type;
        if (type == ItemBuyUIType.GamePlay)
        {
            if (PlayerSession.getInstance().isShowZhiZuDaoJuLiBao == true && PlayerSession.getInstance().PlayerInfo.IsBuyZhiZunDaoJuLiBao == 0)
            {
                ShowZhiZunDaoJuLiBao();
                PlayerSession.getInstance().isShowZhiZuDaoJuLiBao = false;
            }
            else
            {
                ShowBuyItems();
            }
        }
        else if (type == ItemBuyUIType.Main)
        {
            ShowBuyItems();
        }
    }

    /// <summary>
    /// Old rows are destroyed before the coroutine adds new ones, so reopening the popup does not
    /// stack a second copy of the list.
    /// </summary>
    void ShowBuyItems()
    {
        normalBuyItemsGameObject.SetActive(true);
        zhiZunDaoJuLiBaoGameObject.SetActive(false);
        GameObjectUtil.DestroyChildren(panelParent);
        StartCoroutine(ShowShop(toolsPrefab, panelParent));
    }


    void ShowZhiZunDaoJuLiBao()
    {
        zhiZunDaoJuLiBaoGameObject.SetActive(true);
        normalBuyItemsGameObject.SetActive(false);
    }

    void ClosePopupHandler(GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(14024);
        ClosePanel();
    }

    /// <summary>
    /// Main and any type other than GamePlay take the same menu path: hide the tools popup and the
    /// dark background.
    /// </summary>
    public void ClosePanel()
    {
        if (itemBuyType == ItemBuyUIType.Main)
        {
            PanelController.getInstance().HidePopup(PanelController.UIPanelEnum.ToolsMenuPanel);
            PanelController.getInstance().HideBlackBackGround();
        }
        else if (itemBuyType == ItemBuyUIType.GamePlay)
        {
            GamePlayPanelController.getInstance().HidePopup(GamePlayPanelController.GamePlayUIPanelEnum.ItemBuyPanel);
            NotifyUtil.SendNotifyToGamePlayPanelController(GamePlayPanelControllerEnum.UpdateInfo);
            GamePlayPanelController.getInstance().StartCountDown();
        }
        else
        {
            PanelController.getInstance().HidePopup(PanelController.UIPanelEnum.ToolsMenuPanel);
            PanelController.getInstance().HideBlackBackGround();
        }
    }

    void CloseSMSPopupHandler(GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(14024);
        CloseSMSPanel();
    }

    /// <summary>
    /// Always takes the gameplay close path, whatever type was stored.
    /// </summary>
    public void CloseSMSPanel()
    {
        GamePlayPanelController.getInstance().HidePopup(GamePlayPanelController.GamePlayUIPanelEnum.ItemBuyPanel);
        NotifyUtil.SendNotifyToGamePlayPanelController(GamePlayPanelControllerEnum.UpdateInfo);
        GamePlayPanelController.getInstance().StartCountDown();
    }

    /// <summary>
    /// The item id of a shop row is the integer value of its Type. Rows of no single item (ShopType.Nothing) have no count and are
    /// skipped, matching HideCountLabel.
    /// </summary>
    public void OnShowItemCount()
    {
        Item[] items = panelParent.GetComponentsInChildren<Item>();
        foreach (Item item in items)
        {
            ShopModel shopModel = ConfigContext.GetInstance().GetShopById(item.toolId);
            if (shopModel.Type != ShopType.Nothing)
            {
                int itemId =(int)shopModel.Type;
                // For example, a row whose Type has integer value 3 shows the player's count of
                // item 3.
                item.SetCuontLabel((PlayerSession.getInstance().GetItemModelById(itemId)).getCount().ToString());
                
            }
        }
    }

    GameObject CreateShop(GameObject itemPrefab)
    {
        GameObject go = Instantiate(itemPrefab) as GameObject;
        return go;
    }

    /// <summary>
    /// Waits one frame, then builds one row per shop entry in ShowOrder order. Each row shows the
    /// price currency icon and its price, and the player's owned count unless it is a row of no single item.
    /// </summary>
    IEnumerator ShowShop(GameObject itemPrefab, Transform panelParent)
    {
        yield return null;
        System.Collections.Generic.List<ShopModel> shopList = ConfigContext.GetInstance().GetAllShopList();
        // OrderBy is a stable sort, so entries with equal ShowOrder keep the order GetAllShopList
        // returned.
        System.Collections.Generic.List<ShopModel> models = shopList.OrderBy(s => s.ShowOrder).ToList();
        for (int i = 0; i < models.Count; i++)
        {
            GameObject go = CreateShop(itemPrefab);
            if (go != null)
            {
                // The currency icon is looked up by the price currency id, not the shop item id.
                ItemModel configItemModel = ConfigContext.GetInstance().GetItemById(models[i].getPriceItemId());

                // Assigning transform.parent keeps the world transform and so changes the local
                // scale, which is then reset to one.
                go.transform.parent = panelParent;
                go.transform.localScale = Vector3.one;
                go.GetComponent<Item>().SetIconSprite(models[i].Icon);
                go.GetComponent<Item>().SetSaleTypeSprite(configItemModel.getIcon());
                go.GetComponent<Item>().SetPrice(models[i].getPriceItemCount().ToString());
                if (models[i].Type == ShopType.Nothing)
                {
                    go.GetComponent<Item>().HideCountLabel();
                }
                else
                {
                    go.GetComponent<Item>().SetCuontLabel(PlayerSession.getInstance().GetItemModelById((int)models[i].Type).getCount().ToString());
                }
                // toolId must hold the shop id, because Item.DoBuyItem and OnShowItemCount look
                // the entry up with GetShopById(toolId).
                go.GetComponent<Item>().toolId = models[i].Id;
                go.GetComponent<Item>().price = models[i].getPriceItemCount(); ;
            }
        }
        // The grid is laid out once, after every row has been parented under it.
        panelParent.GetComponent<UIGrid>().Reposition();

        NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.OnShowItemCount, null);

    }
}
