/*
 * Animates a gold box opening in two stages, each a coroutine that ends by calling a callback.
 * OpenGoldBoxAnimation swings the cover open, and DownGoldBoxAnimation slides the box body down.
 * The caller chains them by starting the second stage from the first stage's callback.
 * ResetGoldBox returns both parts to the pose captured in Awake.
 */
using UnityEngine;
using System.Collections;

public class GoldBoxOpen : MonoBehaviour
{
    public GameObject goldBoxCover; // 盒子 上部分盖子
    public GameObject goldBoxGameObjcet; //中部盒子  包括如图所示盒子上部分 和 盒子垂直下部分
    private OpenGoldBoxFinishDelegate _openGoldBoxFinish; //盒子下外扩  和  彩带特效 播放完成委托
    private DownGoldBoxFinishDelegate _downGoldBoxFinish; //盒子下部分向下运动  播放完成委托
    private Vector3 initPosiont = new Vector3(0f, 0.2f, 1.76f); //初始位置 
    private float t0 = 0.8f; //盒子上部分向上翻开运动时间
    private float t1 = 0.2f;// 盒子下垂直部分盒子向下运动时间
    public OpenGoldBoxFinishDelegate OpenGoldBoxFinish //任意一个脚本对其进行赋值  盒子向外拓展  显示彩带特效  委托用戏
    {
        set{
            _openGoldBoxFinish = value;
        }
    }

    public DownGoldBoxFinishDelegate DownGoldBoxFinish //任意脚本对其进行赋值  盒子下垂向下运动 委托
    {
        set{
            _downGoldBoxFinish = value;
        }
    }


    void Awake() {
        // Replaces the field default with the box's position in the scene, which ResetGoldBox
        // restores.
        initPosiont = goldBoxGameObjcet.transform.localPosition; //获取盒子位置
    }

    //当 盒子上部分翻转

    public void OpenGoldBoxAnimation(OpenGoldBoxFinishDelegate openGoldDelegate) { //使用协成

        OpenGoldBoxFinish = openGoldDelegate;  //设置打开完成后的回调
        StartCoroutine("OpenGoldBox");
    }

    IEnumerator OpenGoldBox() {  //播放盒子上部分向上运动  
        float rotation_x = 0;//盒子盖旋转角度
        float tp = 0;
        // tp grows by a fixed 0.02 per frame, so the cover takes about 40 frames to open whatever
        // the frame rate.
        while (tp < t0) {  //小于 0.8
            rotation_x = Mathf.LerpAngle(0, 110, tp / t0);  //按时间插值角度
            goldBoxCover.transform.localRotation = Quaternion.Euler (new Vector3(-rotation_x, goldBoxCover.transform.localRotation.y, goldBoxCover.transform.localRotation.z));  //赋值
            tp += 0.02f;
            yield return null;
        }
        // The callback must be set, because a null delegate here throws when the animation ends.
        _openGoldBoxFinish(); //打开盒子
    }



    public void DownGoldBoxAnimation(DownGoldBoxFinishDelegate downGoldDelegate) {
        DownGoldBoxFinish = downGoldDelegate;
        StartCoroutine("DownGoldBox");
    }
		//当 盒子上部分向上运动完之后  盒子下部分开始向下运动
    IEnumerator DownGoldBox()  {  //播放盒子向下运动  
        float tp = 0;
        float position_y = 0;
        // Same scheme with 0.01 per frame: about 20 frames to lower the body by one unit.
        while (tp < t1) {
            position_y = Mathf.LerpAngle(0, -1f, tp / t1);//相对高度
            goldBoxGameObjcet.transform.localPosition = new Vector3(goldBoxGameObjcet.transform.localPosition.x, position_y,goldBoxGameObjcet.transform.localPosition.z);
            tp += 0.01f;
            yield return null;
        }
        _downGoldBoxFinish();
    }

    public void ResetGoldBox()  //重置盒子盖角度和盒子位置
    {
        goldBoxCover.transform.localRotation = Quaternion.identity;
        goldBoxGameObjcet.transform.localPosition = initPosiont;
    }

    public delegate void DownGoldBoxFinishDelegate();

    public delegate void OpenGoldBoxFinishDelegate();
}
