/*
 * Paper airplane dash. PlayStartEffect sets the plane flags, caches the hero controller and plays
 * a 1 s Start effect. Release then relies on that cache, scales persistTime by the hero factor and
 * shows the Life effect for that long. The persist hooks speed the hero up and then undo it before
 * playing a 0.8 s End smoke.
 */
using UnityEngine;

public class PaperAirplaneSkill:GameBaseSkill
{
    private HeroController heroController;
    private HeroMoveController heroMoveController;

    public override void PlayStartEffect()
    {
        //飞机要起飞了，主角玩家加速
        if (persistLife) {
            return;
        }
        heroController = PlayerSession.getInstance().heroController;
        heroController.setPaperAirplaneSkill(true);
        heroController.ChangeHeroPaperAirplaneCollider(true);
        PlayEffect(information.getEffectParent(), information.getPositionSkill(), Quaternion.identity,EffectType.Start,1f);
    }

    public override void Release(){
        if (persistLife) {
            return;
        }
        CameraController.Instance.cameraPoint.PaperAirplaneCameraMoveBack();
        heroMoveController = PlayerSession.getInstance().heroMoveController;
        // For example, initLifeTime 6 × PaperAirPlaneTime 2 gives 12 s of boost.
        persistTime = initLifeTime * PlayerSession.getInstance().GetHeroModelById(PlayerSession.getInstance().selectHeroId).PaperAirPlaneTime;
        GamePlayPanelController.getInstance().ShowCoolDown(information.getLeftTime());
        PlayEffect(information.getEffectParent(), information.getPositionSkill(), Quaternion.identity, EffectType.Life, persistTime);
        heroController.playJiaSuEffect(true);
    }


    public override void StartPersistLife()
    {
        //飞机飞走了，主角加速时间到了
        heroMoveController.GetHeroAnimator().RunQuickBegin();
        heroMoveController.setAnimatorSpeed(1.5f);
        // The speed change is relative, and EndPersistLife subtracts the same 6, so 18 becomes 24
        // and then returns to 18, provided nothing else changes the speed in between.
        heroMoveController.setMoveSpeed(heroMoveController.getMoveSpeed() + 6f);


    }

    public override void EndPersistLife()
    {
        //主角玩家速度噶标
        heroMoveController.GetHeroAnimator().RunQuickOverBegin();
        heroMoveController.setAnimatorSpeed(HeroMoveController.ANIMATORSPEED);
        heroMoveController.setMoveSpeed(heroMoveController.getMoveSpeed() - 6f);

        PlayEndEffect();
    }

    private void PlayEndEffect(){
        // Hides the Life effect first so only the End smoke shows.
        CloseAllEffect();
        //开启收尾的烟雾效果
        PlayEffect(information.getEffectParent(), information.getPositionSkill(), Quaternion.identity, EffectType.End, .8f);
        PlayerSession.getInstance().itemController.ZhaFeiZhangAiWu();
        heroController.playJiaSuEffect(false);
    }
}
