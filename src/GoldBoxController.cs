/*
 * Registers itself on PlayerSession in Awake so other code can reach it. Showing the gold box
 * turns off both cameras and hiding it turns them back on, so the two calls are used in pairs.
 */
using UnityEngine;

public class GoldBoxController : MonoBehaviour {
    public GameObject GamePlay_MainCamera;
    public GameObject GamePaly_2DCamera;
    public GameObject goldBoxGameObject;

    void Awake() {
        PlayerSession.getInstance().goldBoxController = this;//挂载到playersession 上
    }


    public void ShowGoldBoxGameObjcet() {
        goldBoxGameObject.SetActive(true);   //显示GoldBoxPanel 面板对象
        GamePlay_MainCamera.SetActive(false);   //隐藏游戏主摄像机
        GamePaly_2DCamera.SetActive(false);   //隐藏GUICamera 摄像机
    }


    public void HideGoldBoxGameObjcet()
    {
        goldBoxGameObject.SetActive(false);
        GamePlay_MainCamera.SetActive(true);
        GamePaly_2DCamera.SetActive(true);
    }
}
