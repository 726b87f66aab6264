/*
 * Drives a boss lightning strike. Enabling resets all state, shows the red warning and starts
 * moveRedPoint, which glides the cloud toward the strike point. On arrival the bolt is aimed by
 * the side of the strike. At 0.4 s the warning hides and the damage trigger turns on, at 0.6 s the
 * trigger turns off, and at 1 s the object returns to its spawner. The hero is hurt at most once
 * per activation.
 */
using UnityEngine;
using System.Collections;

public class LightingMove : MonoBehaviour
{
    public BoxCollider diaoXueTrigger;
    public Transform redBoard;
    public float spentTime = 4;
    public ItemSpawn myItemSpawn;
    public GameObject lightingEffect;
    public GameObject lightingShouJiEffect;
    public AudioClip bossLightingClip;
    //timer
    private float time;
    //坐标
    private Vector3 wantedPosition;
    private Vector3 currentPosition;
    //特效的方向
    private Vector3[] effectRatotas = new Vector3[]{new Vector3(349.76f,1.91f,0),
            new Vector3(348.50f,0f,0),new Vector3(349f,357.75f,0),};
    //主角碰到雷云事件
    //关键点，应该放到重新激活里面
    private bool isTrigger;

    //爆炸的位置
    private Vector3 boomPosition;
    //雷云移动完成
    private bool isMoveOver;

    /// <summary>
    /// Read every frame by moveRedPoint, so a later call still redirects the cloud.
    /// </summary>
    public void SetBoomPosition(Vector3 boomPosition)
    {
        this.boomPosition = boomPosition;
    }

    void OnEnable()
    {
        //雷云移动时间
        time = 0;
        isTrigger = false;
        isMoveOver = false;
        //关闭掉雪触发器
        diaoXueTrigger.enabled = false;
        //关闭落雷特效
        lightingEffect.SetActive(false);
        //关闭手机雷电
        lightingShouJiEffect.SetActive(false);
        //激活红色警告
        redBoard.gameObject.SetActive(true);

        // Cancels timers left from a previous activation of this pooled object, which could
        // otherwise hide the warning or recycle it mid-move.
        CancelInvoke("PlayLightingEffect");
        CancelInvoke("HideRedBoard");
        CancelInvoke("HideDiaoXueTrigger");
        CancelInvoke("HideLighting");
        StopCoroutine("moveRedPoint");
        StartCoroutine(moveRedPoint());
    }

    /// <summary>
    /// 移动雷云
    /// </summary>
    /// <returns>The red point.</returns>
    IEnumerator moveRedPoint()
    {
        isMoveOver = false;
        while (!isMoveOver)
        {
            //得到目标点
            wantedPosition = new Vector3(boomPosition.x, 0, PlayerSession.getInstance().heroController.bossLightingPoint.position.z);
            currentPosition = transform.position;
            // The target z follows the hero every frame. The lerp factor grows with time: with
            // spentTime 4 it is time/60, so after 1 s each frame closes about 1/60 of the
            // remaining gap, and from 60 s on it snaps straight to the target.
            currentPosition = Vector3.Lerp(currentPosition, wantedPosition, time / (spentTime * 15));
            transform.position = currentPosition;
            time += Time.deltaTime;
            // Arrival is a distance under 0.15, after which the coroutine plays the strike.
            if (Vector3.Distance(transform.position, wantedPosition) < 0.15f)
            {
                isMoveOver = true;
            }
            yield return null;
        }
        PlayLightingEffect();
    }

    private void PlayLightingEffect()
    {
        //设置雷云的方向
        if (boomPosition.x < 0)
        {
            // Negative x uses the first angle, exactly 0 the middle one and positive x the third.
            lightingEffect.transform.localRotation = Quaternion.Euler(effectRatotas[0]);
        }
        else if (boomPosition.x == 0)
        {
            lightingEffect.transform.localRotation = Quaternion.Euler(effectRatotas[1]);
        }
        else if (boomPosition.x > 0)
        {
            lightingEffect.transform.localRotation = Quaternion.Euler(effectRatotas[2]);
        }
        //激活闪电特效
        lightingEffect.SetActive(true);
        //激活手持雷电
        lightingShouJiEffect.SetActive(true);
        //0.4后隐藏警示
        Invoke("HideRedBoard", 0.4f);
        // The damage trigger is live only between 0.4 s, when HideRedBoard enables it, and 0.6 s.
        Invoke("HideDiaoXueTrigger", 0.6f);
        Invoke("HideLighting", 1f);
    }

    private void HideRedBoard()
    {
        if(bossLightingClip != null){
            MusicManager.GetInstance().PlayMyAudioAtPoint(bossLightingClip);
        }
        //掉雪触发器生效
        diaoXueTrigger.enabled = true;
        //关闭红色警告
        redBoard.gameObject.SetActive(false);
    }

    private void HideDiaoXueTrigger()
    {
        //关闭掉雪触发器
        diaoXueTrigger.enabled = false;
    }

    private void HideLighting()
    {
        //隐藏自己，回收
        myItemSpawn.setMyActive(false);
    }

    void OnTriggerStay(Collider other)
    {
        // isTrigger makes the hurt fire once per activation even though OnTriggerStay repeats each
        // physics step; OnEnable resets it.
        if (other.CompareTag(HeroController.HERO) && !isTrigger)
        {
            isTrigger = true;
            PlayerSession.getInstance().heroController.OnHeroWithHurt(1);
        }
    }
}
