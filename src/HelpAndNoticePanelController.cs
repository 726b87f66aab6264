/*
 * Switches between the help, notice and voice sub-panels under panelParent. Each panel is cloned
 * from its prefab on the first ShowPanel call and cached in panelDic. Later calls only reactivate
 * the cached object, and HidePanel only deactivates it. Start shows the help panel. Awake
 * publishes this object as the static instance, so getInstance returns null before Awake runs.
 * ShowPanel does not hide the other panels.
 */
using UnityEngine;
using System.Collections.Generic;


public class HelpAndNoticePanelController : MonoBehaviour
{
    public enum UIPanelEnum
    {
        HelpPanel = 0,
        NoticePanel = 1,
        VoicePanel = 2,
    }

    private Dictionary<UIPanelEnum, GameObject> panelDic;
    public Transform panelParent;

    public GameObject helpPanelPrefab;
    public GameObject noticePanelPrefab;
    public GameObject voicePanelPrefab;

    private static HelpAndNoticePanelController instance = null;
    public static HelpAndNoticePanelController getInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
        panelDic = new Dictionary<UIPanelEnum, GameObject>();
    }

    void Start()
    {
        ShowPanel(UIPanelEnum.HelpPanel);
    }


    /// <summary>
    /// 隐藏指定的Popup面板
    /// </summary>
    /// <param name="type"></param>
    /// <returns>隐藏该面板是否成功</returns>
    public bool HidePanel(UIPanelEnum type)
    {
        GameObject panel = GetGameObject(type);
        // Returns false for a panel that was never created, since panels are created only in
        // ShowPanel.
        if (panel != null)
        {
            panel.SetActive(false);
            return true;
        }
        return false;

    }

    /// <summary>
    /// 显示指定的Popup面板
    /// </summary>
    /// <param name="type"></param>
    /// <returns>是否弹出该面板成功</returns>
    public bool ShowPanel(UIPanelEnum type)
    {
        GameObject panel = GetGameObject(type);
        if (panel != null)
        {
            ShowEffect(panel);
            return true;
        }
        GameObject prefab = CreateGameObject(type);
        if (prefab != null)
        {
            // The clone stays inactive while it is moved and rescaled, and ShowEffect activates it
            // only once it is in place.
            prefab.SetActive(false);
            // 注意　下面的代码　一定不能少　否则Panel就变大了，
            Vector3 p = prefab.transform.localPosition;
            // Setting transform.parent keeps the world transform. localPosition and localScale are
            // therefore reset afterwards to the prefab's own position and to unit scale.
            prefab.transform.parent = panelParent;
            prefab.transform.localPosition = p;
            prefab.transform.localScale = Vector3.one;

            ShowEffect(prefab);
            panelDic[type] = prefab;
            return true;
        }
        return false;
    }


    private GameObject GetGameObject(UIPanelEnum type)
    {
        // A linear scan over the cache that returns null when the type has no panel yet.
        foreach (var item in panelDic)
        {
            if (item.Key.Equals(type))
            {
                return item.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// 创建实例对象
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    private GameObject CreateGameObject(UIPanelEnum type)
    {
        GameObject prefab = null;
        switch (type)
        {
            case UIPanelEnum.HelpPanel:
                prefab = Instantiate(helpPanelPrefab) as GameObject;
                break;
            case UIPanelEnum.NoticePanel:
                prefab = Instantiate(noticePanelPrefab) as GameObject;
                break;
            case UIPanelEnum.VoicePanel:
                prefab = Instantiate(voicePanelPrefab) as GameObject;
                break;
            // Values outside the three enum members yield null, and ShowPanel then returns false.
            default:
                break;
        }
        return prefab;
    }


    /// <summary>
    /// 面板弹出效果：直接显示面板
    /// </summary>
    /// <param name="go"></param>
    private void ShowEffect(GameObject go)
    {
        go.SetActive(true);
    }
}
