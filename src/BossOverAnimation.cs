/*
 * Plays a boss's defeat sequence: explosion effect and sound, then a two-second flight away. After
 * that, and 0.7 s later, it shows dialogue 32007 and deactivates the boss. With no activity and
 * risk level 0, it also adds a prize-box effect and scattered prize items. Awake publishes the
 * component as the static instance, so the most recently awakened boss is the one returned.
 * OnEnable undoes the previous run's changes so the same object can play the sequence again.
 */
using System.Collections;
using UnityEngine;

public class BossOverAnimation : MonoBehaviour
{
    public GameObject boomTeiXiao;
    public AudioClip boomClip;
    public GameObject boomPrizeEffect;
    public bool isBossOver;
    public TweenRotation tweenRotation;
    public Vector3 startPosition = Vector3.zero;
    public Vector3 endPosition = Vector3.zero;


    private Transform _transform;
    public static BossOverAnimation instance = null;

    public static BossOverAnimation GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        _transform = transform; ;
        instance = this;
    }

    void OnEnable()
    {
        this.tweenRotation.enabled = false;
        if (boomTeiXiao != null)
        {
            boomTeiXiao.SetActive(false);
        }
        // PlayBoomPrizeEffect moves this effect to the boss's parent so it stays at the blast
        // point while the boss flies off. This line pulls it back under the boss at local z -15.
        this.boomPrizeEffect.transform.parent = this.transform;
        this.boomPrizeEffect.transform.localPosition = new Vector3(0, 0, -15f);
    }

    public void PlayerBossOverAnimation()
    {
        if (boomTeiXiao != null)
        {
            PlayBoomEffect();  // 打开Boss爆炸特效
            if (PlayerSession.getInstance().NowActivityId == 0 && RiskLevelController.GetInstance().NowRiskLevelId == 0)
            {
                PlayBoomPrizeEffect(); // 打开Boss爆炸打开宝箱特效
            }
        }
        if (boomClip != null)
        {
            MusicManager.GetInstance().PlayMyAudioAtPoint(boomClip);
        }
        PlayBossFlyAnimation();
    }

    public void PlayBoomEffect()
    {
        if (boomTeiXiao != null)
        {
            boomTeiXiao.SetActive(false);
        }
        boomTeiXiao.SetActive(true);
    }

    private void PlayBoomPrizeEffect()
    {
        this.boomPrizeEffect.transform.parent = this.transform.parent;
        this.boomPrizeEffect.SetActive(false);
        // Turning it off and then on restarts the effect, even if it is still showing from before.
        this.boomPrizeEffect.SetActive(true);
    }

    private void PlayBossFlyAnimation()
    {
        Vector3 position = _transform.position;
        if (PlayerSession.getInstance().NowActivityId == 0 && RiskLevelController.GetInstance().NowRiskLevelId == 0)  //在boss爆炸的位置生成奖励物品
        {
            PlayerSession.getInstance().itemController.CreateBossPrizeItems(position);    //在当前位置产生物品盒子 进行飞散
        }
        this.startPosition = position;
        // The result is kept in endPosition; for example, facing Forward from (0,0,0) gives
        // (-15,20,100).
        switch (PlayerSession.getInstance().heroMoveController.getHeroWorldDirection())   //根据主角方向决定BOSS结束位置
        {
            case HeroWorldDirection.Forward:
                endPosition = position + new Vector3(-15f, 20f, 100f);
                break;
            case HeroWorldDirection.Right:
                endPosition = position + new Vector3(0, 10f, 0f);
                break;
            case HeroWorldDirection.Back:
                endPosition = position + new Vector3(20, 10f, 0f);
                break;
            case HeroWorldDirection.Left:
                endPosition = position + new Vector3(0, 10f, 0f);
                break;
        }
        this.tweenRotation.enabled = true;
        // Stopping by name first keeps a repeated call from running two flights at once.
        StopCoroutine("BossDispare");
        StartCoroutine("BossDispare", position + new Vector3(-15f, 20f, 100f));
    }

    IEnumerator BossDispare(Vector3 wantedPosition)
    {
        float time = 0;
        float spentTime = 2f;
        while (time < spentTime)    //时间为2f 秒内BOSS移动
        {
            // Each frame covers time/2 of the remaining distance from the current position. time
            // grows by a fixed 0.02 per frame, so the flight lasts about 100 frames whatever the
            // frame rate.
            gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, wantedPosition, time / spentTime);
            time += 0.02f;
            yield return null;
        }
        // Cancelling first leaves only one pending PlayDialog.
        CancelInvoke("PlayDialog"); //清楚之前的对话 invoke 打开 PlayDialog方法
        Invoke("PlayDialog", 0.7f);  //打开新的对话
    }


    private void PlayDialog()
    {

        GamePlayPanelController.getInstance().ShowDialogueText(32007);//显示对话
        gameObject.SetActive(false);
    }

}
