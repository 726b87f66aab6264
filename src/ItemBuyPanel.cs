/*
 * Rebuilds the shop list each time the panel is enabled. Old entries are removed, then a coroutine
 * adds one Item per shop config in ShowOrder order, plus one gift prefab chosen by MasterNowId. It
 * repositions the grid and sends OnShowItemCount, which refreshes each item's owned count.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class ItemBuyPanel : GameBasePanel
{
    public Transform panelParent;
    public GameObject toolsPrefab;
    // Use this for initialization
    public List<GameObject> LiBaoList;
    public GameObject cunZhangZhuFuPrefab;
    public GameObject cunZhangLiWuPrefab;
    public GameObject cunZhangXinFaMingPrefab;
    private static ItemBuyPanel itemBuyPanel = null;
    public static ItemBuyPanel GetInstance()
    {
        return itemBuyPanel;
    }
    void Awake()
    {
        itemBuyPanel = this;
    }
    void OnEnable()
    {
        ShowBuyItems();
    }

    private void ShowBuyItems()
    {
        GameObjectUtil.DestroyChildren(panelParent);
        StartCoroutine(ShowShop(toolsPrefab, panelParent));
    }
    private IEnumerator ShowShop(GameObject itemPrefab, Transform panelParent)
    {
        yield return null;
        List<ShopModel> shopList = ConfigContext.GetInstance().GetAllShopList();
        // OrderBy is stable, so shops with equal ShowOrder keep their config list order.
        List<ShopModel> models = shopList.OrderBy(s => s.ShowOrder).ToList();

        for (int i = 0; i < models.Count; i++)
        {

            GameObject go = CreateShop(itemPrefab);
            if (go != null)
            {
                ItemModel itemModel = PlayerSession.getInstance().GetItemModelById(models[i].getPriceItemId());
                ItemModel configItemModel = ConfigContext.GetInstance().GetItemById(models[i].getPriceItemId());
                go.transform.parent = panelParent;
                go.transform.localScale = Vector3.one;
                go.GetComponent<Item>().SetIconSprite(models[i].Icon);
                go.GetComponent<Item>().SetSaleTypeSprite(configItemModel.getIcon());
                go.GetComponent<Item>().SetPrice(models[i].getPriceItemCount().ToString());
                // Type Nothing shows no count. For other types the enum value, cast to int, is the
                // item id whose use description is shown and whose count OnShowItemCount later
                // reads.
                if (models[i].Type == ShopType.Nothing)
                {
                    go.GetComponent<Item>().HideCountLabel();
                }
                else
                {
                    go.GetComponent<Item>().SetCuontLabel(itemModel.getCount().ToString());
                    configItemModel = ConfigContext.GetInstance().GetItemById((int)models[i].Type);
                    go.GetComponent<Item>().SetItemUseDesc(configItemModel.getItemUseDesc());
                }
                // Keeps the shop id so OnShowItemCount can look the shop up again.
                go.GetComponent<Item>().toolId = (int)models[i].Id;
                go.GetComponent<Item>().price = (int)models[i].getPriceItemCount();
            }
        }
        GameObject goo = null;
        // 0 and 1 both give the ZhuFu prefab, 2 gives LiWu and 3 gives XinFaMing. Only these
        // values create an object, and the lines after expect one.
        switch (PlayerSession.getInstance().MasterNowId)
        {
            case 1:
                goo = CreateShop(cunZhangZhuFuPrefab);
                break;
            case 2:
                goo = CreateShop(cunZhangLiWuPrefab);
                break;
            case 3:
                goo = CreateShop(cunZhangXinFaMingPrefab);
                break;
            case 0:
                goo = CreateShop(cunZhangZhuFuPrefab);
                break;
        }
        goo.transform.parent = panelParent;
        goo.transform.localScale = Vector3.one;
        // Lays out all children in the grid, the gift entry included.
        panelParent.GetComponent<UIGrid>().Reposition();
        NotifyUtil.SendNotifyToUI(GamePlayPanelEnum.OnShowItemCount, null);

    }
    private GameObject CreateShop(GameObject itemPrefab)
    {
        GameObject subject = Instantiate(itemPrefab) as GameObject;
        return subject;
    }
    /// <summary>
    /// For each Item under panelParent whose shop type is not Nothing, shows the player's count of
    /// item (int)Type.
    /// </summary>
    public void OnShowItemCount()
    {
        Item[] items = panelParent.GetComponentsInChildren<Item>();
        foreach (Item item in items)
        {
            ShopModel configShopModel = ConfigContext.GetInstance().GetShopById(item.toolId);
            if (!configShopModel.Type.Equals(ShopType.Nothing))
            {
                int itemId = (int)configShopModel.Type;
                item.SetCuontLabel(PlayerSession.getInstance().GetItemModelById(itemId).getCount().ToString());
            }
        }
    }
}
