/*
 * Each time the panel is enabled it clears panelParent and then fills it with one NoticeUI row per
 * notice from PlayerSession. Rows are created in a coroutine, one per frame, and the UIGrid is
 * repositioned once at the end.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

/// <summary>
/// 公告  客户端容器 用于生成公告UI
/// </summary>
public class NoticePanel : MonoBehaviour
{
    /// <summary>
    /// 自动生成的UI的父界面
    /// </summary>
    public Transform panelParent;
    /// <summary>
    /// UI模版
    /// </summary>
    public GameObject LabelPrefab;

    void OnEnable()
    {
        GameObjectUtil.DestroyChildren(panelParent);
        List<NoticeModel> noticeList = PlayerSession.getInstance().GetAllNoticeList();        

        //按照数据库中的数据生成相应的公告UI
        if(noticeList != null)
        {
            // A null list leaves the panel empty; an empty list still runs the coroutine, which
            // then only repositions the grid.
            StartCoroutine(UpdateModel(noticeList));
        }
       
    }

    private IEnumerator UpdateModel(List<NoticeModel> models)
    {
        yield return null;

        for (int i = 0;i<models.Count;i++)
        {
            GameObject go = CreatePrefab();
            if (go != null)
            {
                go.transform.parent = panelParent;
                go.transform.localScale = Vector3.one;
                go.SetActive(true);
                go.GetComponent<NoticeUI>().ChangeUI(models[i]);
                yield return null;
            }
        }

        //重新排序网格，以防涌出屏幕外
        panelParent.GetComponent<UIGrid>().Reposition();
    }

    //生成UI
    private GameObject CreatePrefab()
    {
        GameObject go = Instantiate(LabelPrefab) as GameObject;
        return go;
    }
}
