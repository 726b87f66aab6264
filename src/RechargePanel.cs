/*
 * Shop page that rebuilds its goods list every time it is enabled. Config recharge entries are
 * sorted by ShowOrder and a RechargeUI row is created for each, one per frame. When the player has
 * bought the special offer pack fewer than 5 times, a copy of liBaoList is appended after them.
 * The static instance is set in Awake so other code can call UpdateRechargePanel to rebuild the
 * page.
 */
using UnityEngine;
using System.Collections.Generic;
using DataAccess;
using System.Collections;
using System.Linq;

/// <summary>
/// 商城里面的页面
/// </summary>
public class RechargePanel : MonoBehaviour
{
    /// <summary>
    /// 产生商品的父控件  一般是PanelTable
    /// </summary>
    public Transform panelParent;

    /// <summary>
    /// 商品UI的预设物件
    /// </summary>
    public GameObject goodsPrefab;

    //显示礼包
    public GameObject liBaoList;

    //重置炸弹商城界面，暂时定为重启此商城界面
    private static RechargePanel instance;

    public static RechargePanel GetInstance()
    {
        return instance;
    }

    private void Awake()
    {
        instance = this;
    }

    private void OnEnable()
    {
        UpdateRechargePanel();
    }

    public void UpdateRechargePanel()
    {
        GameObjectUtil.DestroyChildren(panelParent);
        List<RechargeModel> list = ConfigContext.GetInstance().GetRechargeList();
        // OrderBy is stable, so entries with equal ShowOrder keep their config order.
        List<RechargeModel> rechargeList = list.OrderBy(s => s.ShowOrder).ToList();
        // Starting by method name passes rechargeList as the coroutine's single object argument.
        StartCoroutine("UpdateModel", rechargeList);
    }


    /// <summary>
    /// 根据商品模型中的数量，生成相应的UI控件
    /// </summary>
    /// <param name="models"></param>
    /// <returns></returns>
    private IEnumerator UpdateModel(List<RechargeModel> models)
    {
        yield return null;
        for (int i = 0; i < models.Count; i++)
        {
            GameObject go = CreatePrefab();
            if (go != null)
            {
                go.transform.parent = panelParent;
                go.transform.localScale = Vector3.one;
                go.SetActive(true);
                go.GetComponent<RechargeUI>().UpdateUI(models[i]);
                yield return null;
                //重新排序网格，防止UI排列显示错误
                panelParent.GetComponent<UIGrid>().Reposition();
            }
        }

        //判断超级优惠礼包是否显示
        if (PlayerSession.getInstance().PlayerInfo.IsTeShuYouHuiLiBaoBuyTimes < 5)
        {
            // The pack is only instantiated and parented, not activated here, so it appears only
            // if the liBaoList template itself is active.
            GameObject go = Instantiate(liBaoList) as GameObject;
            go.transform.parent = panelParent;
            go.transform.localScale = Vector3.one;
        }
       
        yield return null;
        // The grid is repositioned after each row and once more a frame after the pack is added,
        // so the final layout includes it.
        panelParent.GetComponent<UIGrid>().Reposition();
    }

    /// <summary>
    /// 实例化UI模版
    /// </summary>
    /// <returns></returns>
    private GameObject CreatePrefab()
    {
        GameObject go = Instantiate(goodsPrefab) as GameObject;
        return go;
    }

}
