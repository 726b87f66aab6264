/*
 * Makes the hero invincible for the persist period: it turns the hero's invincible flag on and
 * tile colliders off, and reverses both at the end. Release, ignored while a period runs, caches
 * the hero controller and must therefore run before StartTime triggers StartPersistLife; it also
 * shows the cooldown UI and plays the audio.
 */
using UnityEngine;

public class InvincibleSkill : GameBaseSkill
{
    private HeroController heroController;

    public override void Release()
    {
        if (persistLife) {
            return;
        }
        heroController = PlayerSession.getInstance().heroController;
        GamePlayPanelController.getInstance().ShowCoolDown(information.getLeftTime());
        PlayAudio(int.Parse(information.getAudio()));
    }

    public override void StartPersistLife()
    {
        heroController.setInvincibleSkill(true);
        PlayerSession.getInstance().mapController.ChangeTilesCollider(false);
        PlayerSession.getInstance().itemController.ChangeItemsColliderActive(true);
    }

    public override void EndPersistLife()
    {
        heroController.setInvincibleSkill(false);
        PlayerSession.getInstance().mapController.ChangeTilesCollider(true);
        PlayerSession.getInstance().itemController.ChangeItemsColliderActive(true);
    }
}
