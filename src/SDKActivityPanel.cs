/*
 * Manages the activity icons on the main menu and a chain of popups. On enable, if the session has
 * activities, it closes the popup, hides all pooled icons and places the first activity of each
 * type 1 to 3 into its position slot. The first enable that is not a return from gameplay also
 * takes the type 1 and 2 activities, sorts them by type and opens them one after another: closing
 * each popup calls OpenPopWhenClose with the next index. Icons are reused from prefabList before
 * new ones are instantiated.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class SDKActivityPanel : MonoBehaviour
{
    //  活动界面上的三个位置
    public Transform[] position;
    //  活动图标的预制
    public GameObject prefab;
    //  三类活动的实例对象
    public List<GameObject> prefabList = new List<GameObject>();

    public SDKActivityPop sdkActivityPop;

    /// <summary>
    /// Set in Awake, so GetInstance returns null until a panel has awoken, and the most recently
    /// awoken panel wins.
    /// </summary>
    private static SDKActivityPanel instance = null;

    /// <summary>
    /// True from Awake until the popup chain first starts, so the chain runs at most once per panel
    /// instance.
    /// </summary>
    private bool isShowBag;

    private SDKActivityModel nextOpenPop;

    //记录所有可显示的活动 弹窗
    private List<SDKActivityModel> mySdkActivityList = new List<SDKActivityModel>();

    public static SDKActivityPanel GetInstance()
    {
        return instance;
    }

    private void Awake()
    {
        instance = this;
        isShowBag = true;
    }

    private void OnEnable()
    {
        if (PlayerSession.getInstance().IsHaveSDKActivity && PlayerSession.getInstance().GetAllSDKActivityList().Count > 0)
        {
            StartUpdateModel();

            if (isShowBag && !PlayerSession.getInstance().IsFromGamePlayToMainMenu && !RiskLevelController.GetInstance().isFromGameplayToMenu)
            {
                InitMySdkActivityList(PlayerSession.getInstance().GetAllSDKActivityList());
                isShowBag = false;
            } 
        }
    }

    //开始更新 数据
    public void StartUpdateModel()
    {
        // Closes the popup before rebuilding the icons. ClosePop also runs any stored close
        // callback, which can open the next chained popup.
        sdkActivityPop.ClosePop();

        HideAllPrefab();
        
        ShowGiftBagType();
    }

    public void OpenPopWhenClose(int index)
    {
        // Ends the chain once index passes the last entry. With two activities, index 2 stops it.
        if (index >= mySdkActivityList.Count)
        {
            return;
        }
        nextOpenPop = mySdkActivityList[index];

        if (nextOpenPop == null)
        {     
            return;
        }
        // Passing this method with index + 1 makes closing the popup open the next activity.
        sdkActivityPop.ChangeUI(nextOpenPop, OpenPopWhenClose, index + 1);
        sdkActivityPop.gameObject.SetActive(true);
        sdkActivityPop.PlayOpenAnimation();
    }

    //初始化主界面 获取的所有活动中 类型是 1 或 2 的活动

    private void InitMySdkActivityList(List<SDKActivityModel> sdkActivityList)
    {
        List<SDKActivityModel> myList = new List<SDKActivityModel>();
        for (int i = 0; i < sdkActivityList.Count; i++)
        {
            if (sdkActivityList[i].getActive_Type() == 1 || sdkActivityList[i].getActive_Type() == 2)
            {
                myList.Add(sdkActivityList[i]);
            }
        }
        // OrderBy is stable, so type 1 entries come first in their original order, followed by
        // type 2.
        mySdkActivityList = myList.OrderBy(s => s.getActive_Type()).ToList();

        OpenPopWhenClose(0);
    }

    private void ShowGiftBagType()
    {
        GameObject go = null;
        SDKActivityModel model;
        // Slot i holds type i + 1. A missing type leaves its slot empty instead of shifting later
        // types into it.
        for (int i = 0; i < 3; i++)
        {
            model = PlayerSession.getInstance().GetFirstSDKActivityModelByType(i + 1);

            if(model == null)
            {
                continue;
            }
             
             go = CreatePrefab();
             if (go != null)
             {                
                 go.transform.parent = position[i];
                 go.transform.localPosition = Vector3.zero;
                 go.transform.localScale = Vector3.one;
                 go.GetComponent<SDKActivityUI>().ChangeUI(model, OpenPop);
                 go.SetActive(true);
             }
        }
    }

    /// <summary>
    /// Places each list entry in its own slot, one frame apart, so the list must not be longer than
    /// position.
    /// </summary>
    private IEnumerator UpdateModel(List<SDKActivityModel> list)
    {
        
        yield return null;
        GameObject go = null;

        for (int i = 0; i < list.Count; i++)
        {
            go = CreatePrefab();
            if (go != null)
            {
                go.transform.parent = position[i];
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                go.GetComponent<SDKActivityUI>().ChangeUI(list[i], OpenPop);
                go.SetActive(true);
                yield return null;
            }
        }
    }

    private GameObject CreatePrefab()
    {
        for (int i = 0; i < prefabList.Count; i++)
        {
            // Any inactive pooled icon counts as free, and HideAllPrefab deactivates all of them
            // before each rebuild.
            if (!prefabList[i].activeSelf)
            {
                return prefabList[i];
            }
        }
        GameObject go = Instantiate(prefab) as GameObject;
        prefabList.Add(go);
        return go;
    }

    private void HideAllPrefab()
    {
        for (int i = 0; i < prefabList.Count; i++)
        {
            prefabList[i].SetActive(false);
        }
    }

    public void OpenPop(SDKActivityModel model)
    {   
        // This overload leaves the popup's earlier close callback and index in place, so closing
        // it may still continue an old chain.
        sdkActivityPop.ChangeUI(model);
        sdkActivityPop.gameObject.SetActive(true);
        sdkActivityPop.PlayOpenAnimation();
    }
}
