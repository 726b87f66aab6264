/*
 * Holds the toast layer: the scene instance registers itself as Instance in Start. Each ShowAlert
 * overload first clears the alerts already shown, then clones a prefab under its own transform at
 * scale one, fills in its AlertComponent and records it in simpleAlerts. Each component's removal
 * delegate is RemoveSimpleAlert, so an alert leaves the list when its exit animation ends.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 提示窗口控制器
/// </summary>
public class AlertController : MonoBehaviour
{
    //单个提示框
    public GameObject single;
    public GameObject achieveSigle;
    //是否显示警告
    private bool isShowAlert = false;
    //存放单个提示框的列表
    private List<AlertComponent> simpleAlerts;
    //时候释放
    private bool _disposed = false;
    //自身引用
    private Transform selfTransform;
    /// <summary>
    /// Null until Start runs; Alert checks it before each call.
    /// </summary>
    private static AlertController _instance = null;

    public static AlertController Instance
    {
        get
        {
            return _instance;
        }
    }

    //initialization
    void Start()
    {
        if (single == null)
        {
            Debug.LogError("alert template is null!!!");
        }
        simpleAlerts = new List<AlertComponent>();
        selfTransform = transform;
        _instance = this;
    }

    //show alert
    public void ShowAlert(string alert)
    {
        // Dispear only starts each exit tween; removal from simpleAlerts happens later through
        // RemoveSimpleAlert, so the list is not changed while this loop runs.
        foreach (AlertComponent each in simpleAlerts)
        {
            each.Dispear();
        }
        GameObject go = Instantiate(single) as GameObject;
        go.transform.parent = selfTransform;
        go.transform.localScale = Vector3.one;

        // isShowAlert is reset to false below whenever the clone has an AlertComponent, so the y=5
        // branch is taken only after a clone that lacked one.
        if (isShowAlert)
        {
            go.transform.localPosition = new Vector3(0, 5, 0);
            isShowAlert = false;
        }
        else
        {
            go.transform.localPosition = Vector3.zero;
            isShowAlert = true;
        }
        AlertComponent comp = go.GetComponent<AlertComponent>();
        if (comp != null)
        {
            comp.alert = alert;
            comp.function = RemoveSimpleAlert;
            simpleAlerts.Add(comp);
            isShowAlert = false;
        }
    }
    public void ShowAlert(string alert, float waitTime)
    {
        foreach (AlertComponent each in simpleAlerts)
        {
            // This overload hides earlier alerts instead of animating them out; they stay in
            // simpleAlerts unless their removal delegate runs.
            each.gameObject.SetActive(false);
        }
        GameObject go = Instantiate(single) as GameObject;
        go.transform.parent = selfTransform;
        go.transform.localScale = Vector3.one;

        go.transform.localPosition = Vector3.zero;
        AlertComponent comp = go.GetComponent<AlertComponent>();
        if (comp != null)
        {
            comp.alert = alert;
            comp.WaitTime = waitTime;
            comp.function = RemoveSimpleAlert;
            simpleAlerts.Add(comp);
        }
    }


    public void ShowAlert(string alert, float waitTime, AlertType type)
    {
        foreach (AlertComponent each in simpleAlerts)
        {
            each.Dispear();
        }


        GameObject go = null;
        // Achieve uses the achieveSigle prefab; Normal and any other value use single.
        switch (type)
        {
            case AlertType.Achieve:
                go = Instantiate(achieveSigle) as GameObject;
                break;
            case AlertType.Normal:
                go = Instantiate(single) as GameObject;
                break;
            default :
                go = Instantiate(single) as GameObject;
                break;
        }

        go.transform.parent = selfTransform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;

        AlertComponent comp = go.GetComponent<AlertComponent>();
        if (comp != null)
        {
            comp.alert = alert;
            comp.WaitTime = waitTime;
            comp.function = RemoveSimpleAlert;
            simpleAlerts.Add(comp);
        }
    }


    private void RemoveSimpleAlert(AlertComponent comp)
    {
        if (comp == null)
        {
            return;
        }
        // Removing a component that is not in the list leaves the list unchanged.
        simpleAlerts.Remove(comp);
    }

    #region IDispose
    protected void Dispose(bool disposing)
    {
        if (!_disposed)
            if (disposing)
            {
                Destroy(gameObject);
            }
        _disposed = true;
    }
    #endregion
}
