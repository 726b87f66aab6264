/*
 * Builds the list of gift-bag entries under parentPanel. UpdateAllGiftBag clears the old entries
 * and starts LoadingGiftBag. That coroutine waits one frame, orders the configured bags by
 * ShowOrder, clones the prefab matching each bag type, gives the Gift component its bag Id and
 * ShowPrice, and then calls UIGrid.Reposition once. Hero bags whose hero is already unlocked, and
 * recharge bags when IsBuyYangYangFuZhuang is 1, are left out. Shop, CunZhangZhuFu and
 * ZhiZunDaoJuLiBao bags are always added, and any other type gets no entry. The close button hides
 * the BargainGiftMenuPanel popup and the black background.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class GiftBagPanel : GameBasePanel
{
    public Transform closeMenu;
    public GameObject giftPrefab;
    public Transform parentPanel;

    public GameObject myyGiftBag;
    public GameObject rechargeGiftBag;
    public GameObject shopGiftBag;
    public GameObject cunZhangGiftBag;
    public GameObject zhiZunDaoJuGiftBag;



    void Start()
    {
        UIEventListener.Get(closeMenu.gameObject).onClick += ClosePopupHandler;
    }

    public void UpdateAllGiftBag()
    {
        Debug.Log("update GiftBag");
        GameObjectUtil.DestroyChildren(parentPanel);
        StartCoroutine(LoadingGiftBag());
    }

    /// <summary>
    /// 取消购买特惠礼包
    /// </summary>
    /// <param name="go"></param>
    void ClosePopupHandler(GameObject go)
    {
        MusicManager.GetInstance().PlayUIAudio(14024);
        PanelController.getInstance().HidePopup(PanelController.UIPanelEnum.BargainGiftMenuPanel);
        PanelController.getInstance().HideBlackBackGround();
    }

    IEnumerator LoadingGiftBag()
    {
        yield return null;
        List<GiftBagModel> models = ConfigContext.GetInstance().GetGiftBagList();
        // OrderBy is stable, so bags with equal ShowOrder keep their config order. For example,
        // ShowOrder 3, 1, 2 becomes 1, 2, 3, which is the order the children are added to
        // parentPanel.
        List<GiftBagModel> giftBagList = models.OrderBy(s => s.ShowOrder).ToList();
        for (var i = 0; i < giftBagList.Count; i++)
        {
            if (giftBagList[i].Type == GiftBagEnum.HeroGift)
            {

               HeroModel myy = PlayerSession.getInstance().GetHeroModelById(giftBagList[i].HeroId);
               // The hero state comes from PlayerSession rather than config, and IsUnLock 1 skips
               // the bag.
               if (myy.IsUnLock == 1) {
                   continue;
               }
               GameObject myygo = CreatePrefab(myyGiftBag);
               myygo.SetActive(true);
               myygo.transform.parent = parentPanel;
               // Assigning transform.parent keeps the world transform, so the local scale would
               // absorb the parent's scale. Resetting it to one keeps the entry at its prefab
               // size.
               myygo.transform.localScale = Vector3.one;
               myygo.gameObject.GetComponent<Gift>().Id = giftBagList[i].Id;
               myygo.gameObject.GetComponent<Gift>().ChangePriceLabel(giftBagList[i].ShowPrice);
            }

            else if (giftBagList[i].Type == GiftBagEnum.Recharge)
            {
                // A value of 1 in this single player flag skips every Recharge bag, not one in
                // particular.
                if (PlayerSession.getInstance().PlayerInfo.IsBuyYangYangFuZhuang == 1)
                {
                    continue;
                }
                GameObject rechargego = CreatePrefab(rechargeGiftBag);
                rechargego.SetActive(true);
                rechargego.transform.parent = parentPanel;
                rechargego.transform.localScale = Vector3.one;
                rechargego.gameObject.GetComponent<Gift>().Id = giftBagList[i].Id;
                rechargego.gameObject.GetComponent<Gift>().ChangePriceLabel(giftBagList[i].ShowPrice);
            }
            else if (giftBagList[i].Type == GiftBagEnum.ShopItem)
            {
                GameObject shop = CreatePrefab(shopGiftBag);
                shop.SetActive(true);
                shop.transform.parent = parentPanel;
                shop.transform.localScale = Vector3.one;
                shop.gameObject.GetComponent<Gift>().Id = giftBagList[i].Id;
                shop.gameObject.GetComponent<Gift>().ChangePriceLabel(giftBagList[i].ShowPrice);
            }
            else if (giftBagList[i].Type == GiftBagEnum.CunZhangZhuFu)
            {
                GameObject cunZhang = CreatePrefab(cunZhangGiftBag);
                cunZhang.SetActive(true);
                cunZhang.transform.parent = parentPanel;
                cunZhang.transform.localScale = Vector3.one;
                cunZhang.gameObject.GetComponent<Gift>().Id = giftBagList[i].Id;
                cunZhang.gameObject.GetComponent<Gift>().ChangePriceLabel(giftBagList[i].ShowPrice);
            }
            else if (giftBagList[i].Type == GiftBagEnum.ZhiZunDaoJuLiBao)
            {
                GameObject zhiZun = CreatePrefab(zhiZunDaoJuGiftBag);
                zhiZun.SetActive(true);
                zhiZun.transform.parent = parentPanel;
                zhiZun.transform.localScale = Vector3.one;
                zhiZun.gameObject.GetComponent<Gift>().Id = giftBagList[i].Id;
                zhiZun.gameObject.GetComponent<Gift>().ChangePriceLabel(giftBagList[i].ShowPrice);
            }
        }
        Debug.Log("reposition..");
        // Runs only after all entries are added, so the grid lays them out in one pass.
        parentPanel.GetComponent<UIGrid>().Reposition();
        yield return null;
    }

    void OnRepositoin()
    {
        Debug.Log("reposition..");
        parentPanel.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// Returns a new clone of the given prefab. The caller activates it, parents it and fills it
    /// in.
    /// </summary>
    private GameObject CreatePrefab(GameObject itemPrefab)
    {
        GameObject giftBox = Instantiate(itemPrefab) as GameObject;
        return giftBox;
    }





}
