/*
 * A road pickup: when the hero or a WIDICHONGCI-tagged collider enters it, it launches one missile
 * from the left and one from the right of the launcher, plays the fly sound for each, and hides
 * itself. During the showguidemissile tutorial step, LateUpdate pauses the game for the guide once
 * the hero comes within 8 units of it along z.
 */
using UnityEngine;

public class DaoDanOnRoad : ItemSpawn
{
    public AudioClip missileFlyAudioClip;
    float properDistanceforGuide = 8.0F;
    /// <summary>
    /// This counter allows the tutorial pause only once. It is not reset in MyOnEnableAction, so a
    /// reused instance will not pause again.
    /// </summary>
    int mutex = 1;

    public override void MyOnEnableAction()
    {
        base.MyOnEnableAction();
        setMyActive(true);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(HeroController.HERO) || other.CompareTag(HeroController.WIDICHONGCI))
        {
            // true launches the left missile and false the right. Each call starts its own
            // coroutine, so both fly together.
            DaoDanShotingController.GetInstance().ShowDaoDan(true);
            if (missileFlyAudioClip != null)
            {
                MusicManager.GetInstance().PlayMyAudioAtPoint(missileFlyAudioClip);
            }
            DaoDanShotingController.GetInstance().ShowDaoDan(false);
            if (missileFlyAudioClip != null)
            {
                MusicManager.GetInstance().PlayMyAudioAtPoint(missileFlyAudioClip);
            }
            setMyActive(false);
        }
    }

    void LateUpdate()
    {
        GuideModelRemote guideModelRemote = GuideModel.GetInstance();
        if (guideModelRemote.GetCurrentGuidanceProcess() == GuideModelProcess.showguidemissile)
        {
            if (guideModelRemote.IsCanGuide() && !guideModelRemote.IsGuideFinish())
            {
                Vector3 nowHeroPoint = PlayerSession.getInstance().heroMoveController.getHeroLocalPosition();
                // Example: hero z 10 gives a threshold of 18, and the pause triggers once this
                // pickup's z is below 18.
                float DistanceNowHero = nowHeroPoint.z + properDistanceforGuide;
                Vector3 missileEnemy = transform.position;
                if (DistanceNowHero > missileEnemy.z)
                {
                    // The counter drops on every qualifying frame, but only the first drop (1 to
                    // 0) passes the check below.
                    mutex--;
                    if (mutex >= 0)
                    {
                        guideModelRemote.PauseGame();
                        //继续游戏
                        guideModelRemote.SetGuideAction();
                    }
                }
            }
        }
    }
}
