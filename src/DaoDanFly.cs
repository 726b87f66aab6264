/*
 * Flies one missile from its launch spot to an end point along a cubic Bezier curve and grows it
 * during the second half of the flight. After a 0.4 s delay it hides the missile, plays the impact
 * sound and removes one point of boss HP from the session. The controller sets the end point and
 * both control-point arrays before calling ShowAnimation. Move lifts the MissileFollowPro trail up
 * to the missile's parent and starts it following, and DispearComplete stops it and puts it back
 * under the missile.
 */
using UnityEngine;
using System.Collections;

public class DaoDanFly : MonoBehaviour
{
    public AudioClip missileBoom;
    Transform selfTransform;
    public Vector3 flyEndPoint;

    /// <summary>
    /// These are candidate middle control points, and one of each array is picked at random per
    /// flight, so both arrays need at least one entry.
    /// </summary>
    public Transform[] bezierP2;
    public Transform[] bezierP3;
    public int maxBezierCount = 20;
    public float A1 = 5; // 用A1 和 带球循环次数来计算出全部的 T值，完成一次大贝塞尔曲线，属于fly1动画的参数
    public float maxSize = 4;//导弹的大贝塞尔曲线要变大的幅度
    public MissileFollowPro missileFollowPro;

    public GameObject boomEffect;//bom的特效

    public void SetFlyEndPoint(Vector3 flyPoint)
    {
        flyEndPoint = flyPoint;
    }

    public void SetBezierP2(Transform[] p2)
    {
        bezierP2 = p2;
    }

    public void SetBezierP3(Transform[] p3)
    {
        bezierP3 = p3;
    }

    /// <summary>
    /// 导弹发射动画
    /// </summary>
    public void ShowAnimation()
    {
        StopCoroutine("Move");
        StartCoroutine("Move");
    }


    /// <summary>
    /// 导弹移动的协程（需要移动两次，一次是原地悬空一段时间，二次是朝boss扔去）
    /// </summary>
    /// <returns></returns>
    IEnumerator Move()
    {
        missileFollowPro.gameObject.transform.parent = transform.parent;
        missileFollowPro.StartFollow(true);
        int index = Random.Range(0, bezierP2.Length);
        int index2 = Random.Range(0, bezierP3.Length);
        Bezier myBezier = new Bezier(transform.localPosition, bezierP2[index].localPosition, bezierP3[index2].localPosition, flyEndPoint);
        int i;
        for (i = 0; i < maxBezierCount; i++)
        {
            // t grows quadratically as i*i*A1/maxBezierCount². With the defaults 5 and 20, i=4
            // gives 80/400 = 0.2 and i=8 gives 320/400 = 0.8, so the missile speeds up along the
            // curve.
            transform.localPosition = myBezier.GetPointAtTime(i * (i * (A1 / maxBezierCount) / maxBezierCount));
            // Growth starts after i > 10 (integer 20/2), with scale maxSize*i/maxBezierCount. For
            // example, i=11 gives 2.2 and i=19 gives 3.8.
            if (i > maxBezierCount / 2) transform.localScale = new Vector3(maxSize / maxBezierCount * i, maxSize / maxBezierCount * i, maxSize / maxBezierCount * i);
            // The flight ends early once the missile is within 0.5 units of the end point.
            if (Vector3.Distance(transform.localPosition, flyEndPoint) < 0.5F) break;
            yield return null;
        }
        //导弹打中boss时播放爆炸特效
        BossOverAnimation.GetInstance().PlayBoomEffect();
        CancelInvoke("DispearComplete");
        // Cancelling first keeps a single pending reset; the 0.4 s delay lets the explosion show
        // before the missile disappears.
        Invoke("DispearComplete", 0.4f);
    }

    /// <summary>
    /// 当导弹完成动画后调用
    /// </summary>
    void DispearComplete()
    {
        missileFollowPro.StartFollow(false);
        // The trail is reattached just behind the missile, so the next flight starts with it in
        // place.
        missileFollowPro.gameObject.transform.parent = this.transform;
        missileFollowPro.gameObject.transform.localPosition = new Vector3(0, 0, -0.1f);
        missileFollowPro.gameObject.transform.localRotation = Quaternion.identity;
        // Deactivating makes this missile free again, because DaoDanShotingController reuses the
        // first inactive one in its list.
        gameObject.SetActive(false);
        if (missileBoom != null)
        {
            MusicManager.GetInstance().PlayMyAudioAtPoint(missileBoom);
        }
        else
        {
            Debug.Log("missileBoomAudioClip is null");
        }
        //导弹扔到boss时扣除相应的血量
        if (PlayerSession.getInstance().BossHp > 0)
        {
            PlayerSession.getInstance().BossHp--;
            GamePlayPanelController.getInstance().ChangeBossNowHp();
            // When the last HP point is removed while a lighting skill is still running, that
            // skill is ended.
            if (PlayerSession.getInstance().BossHp <= 0 && PlayerSession.getInstance().NowBossLightingSkill != null && !PlayerSession.getInstance().NowBossLightingSkill.isFinish)
            {
                PlayerSession.getInstance().NowBossLightingSkill.LightingSkillOver();
            }
        }
    }

}
