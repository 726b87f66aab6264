/*
 * Pickup that, when a hero or WIDICHONGCI-tagged collider enters its trigger, plays the TiaoZi
 * animation configured for its tiaoZiType and deactivates itself.
 */
using UnityEngine;

public class JinXiangAndYinXiang : ItemSpawn
{
    public TiaoZiType tiaoZiType;

    public override void MyOnEnableAction()
    {
        base.MyOnEnableAction();
    }

    void OnTriggerEnter(Collider other){
        if (other.CompareTag (HeroController.HERO) || other.CompareTag(HeroController.WIDICHONGCI)) {
            // Without a TiaoZi instance only a log is written and the pickup stays active.
            if(TiaoZi.GetInstance() != null)
            {
                TiaoZiModel mode = ConfigContext.GetInstance().GetTiaoZiByID((int)tiaoZiType);
                TiaoZi.GetInstance().PlayAnimator(tiaoZiType, mode.Title, mode.Num);
                setMyActive(false);
            }
            else
            {
                Debug.Log("is null");
            }
        }
    }
}
