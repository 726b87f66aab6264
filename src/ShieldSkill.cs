/*
 * Shield skill. Release, ignored while active, clears ShieldDisappeared, scales persistTime by the
 * hero shield factor, caches the hero controller and plays the Life effect. The persist hooks
 * toggle the hero's shield flag, so Release must run before StartTime.
 */
using UnityEngine;

public class ShieldSkill : GameBaseSkill
{
    private HeroController heroController;

    public override void Release()
    {
        if (persistLife) {
            return;
        }
        PlayerSession.getInstance().ShieldDisappeared = false;
        persistTime = initLifeTime * PlayerSession.getInstance().GetHeroModelById(PlayerSession.getInstance().selectHeroId).ShieldTime;
        heroController = PlayerSession.getInstance().heroController;
        GamePlayPanelController.getInstance().ShowCoolDown(information.getLeftTime());
        PlayEffect(information.getEffectParent(), information.getPositionSkill(), Quaternion.identity);
        GamePlayPanelController.getInstance().ShowDialogueText(32003);//播放Npc提示
    }

    public override void StartPersistLife()
    {
        heroController.setShieldSkill(true);
    }

    public override void EndPersistLife()
    {
        heroController.setShieldSkill(false);
    }
}
