/*
 * A road pickup for the launcher. The first hero contact, through either trigger callback, plays
 * the eating effect, and 0.2 s later switches the hero into boss level 2 and hides the pickup.
 * LateUpdate also drives two tutorial steps. For showfasheqi it pauses once when the hero is
 * within 8 units along z. For showlighting it pauses whenever the game is not already paused and
 * the guide is allowed.
 */
using UnityEngine;

//用于发射器在路上走的位置脚本
public class FaSheQiOnRoad : ItemSpawn
{
    /// <summary>
    /// Reset in MyOnEnableAction, so each reuse of the pickup can trigger once.
    /// </summary>
    bool isTrigger;
    /// <summary>
    /// Set only at creation, so the showfasheqi pause happens at most once per instance.
    /// </summary>
    int fasheqimutex = 1;
    float properDistanceforFasheqiGuide = 8.0f;

    public override void MyOnEnableAction()
    {
        base.MyOnEnableAction();
        isTrigger = false;
        setMyActive(true);
    }

    void OnTriggerEnter(Collider other)
    {
        if (isTrigger)
        {
            return;
        }
        if (other.CompareTag(HeroController.HERO) || other.CompareTag(HeroController.WIDICHONGCI))
        {
            PlayEatingEffect();
            isTrigger = true;
            // Cancelling first leaves only one pending IntoLevel2.
            CancelInvoke("IntoLevel2");
            Invoke("IntoLevel2", 0.2f);
        }
    }
    /// <summary>
    /// 设置时间差，让吃的终点的动画完全走完
    /// </summary>
    void IntoLevel2()
    {
        // This check keeps level 2 from being started again if it is already active.
        if (!PlayerSession.getInstance().heroController.isNowBossLevel2)
        {
            PlayerSession.getInstance().heroController.BossWarLevel2();
        }
        setMyActive(false);//在开始二阶段后，方可消失（防止在站在中间时一阶段就开始二阶段）
    }
    void OnTriggerStay(Collider other)
    {


        // Same handling as OnTriggerEnter, so contact counts through either callback, and
        // isTrigger keeps only the first.
        if (isTrigger)
        {
            return;
        }
        if (other.CompareTag(HeroController.HERO) || other.CompareTag(HeroController.WIDICHONGCI))
        {
            PlayEatingEffect();
            isTrigger = true;
            CancelInvoke("IntoLevel2");
            Invoke("IntoLevel2", 0.2f);
        }
    }

    void LateUpdate()
    {
        GuideModelRemote guideModelRemote = GuideModel.GetInstance();
        if (guideModelRemote.GetCurrentGuidanceProcess() == GuideModelProcess.showfasheqi)
        {
            if (guideModelRemote.IsCanGuide() && !guideModelRemote.IsGuideFinish())
            {
                Vector3 nowHeroPoint = PlayerSession.getInstance().heroMoveController.getHeroLocalPosition();
                float DistanceNowHero = nowHeroPoint.z + properDistanceforFasheqiGuide;
                Vector3 fasheqiEnemy = transform.position;
                if (DistanceNowHero > fasheqiEnemy.z)
                {
                    // The counter drops every qualifying frame, but only the first drop passes.
                    fasheqimutex--;
                    if (fasheqimutex >= 0)
                    {
                        guideModelRemote.PauseGame();
                        //继续游戏
                        guideModelRemote.SetGuideAction();
                    }
                }
            }
        }

        if (guideModelRemote.GetCurrentGuidanceProcess() == GuideModelProcess.showlighting)
        {
            // With no counter here, PauseGame runs again only after the game has left the Pause
            // status.
            if (GamePlay.main.gameStatus != GameStatusEnum.Pause)
            {
                if (guideModelRemote.IsCanGuide() && !guideModelRemote.IsGuideFinish())
                {
                    //暂停游戏
                    guideModelRemote.PauseGame();
                    //继续游戏
                    guideModelRemote.SetGuideAction();
                }
            }
        }
    }

}
