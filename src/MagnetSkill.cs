/*
 * Magnet skill. Release, ignored while active, caches the hero controller and lengthens
 * persistTime by the hero's magnet factor. The persist hooks switch the attraction flags and item
 * collider size on and off.
 */
using UnityEngine;
//磁铁技能
public class MagnetSkill : GameBaseSkill
{
    private HeroController heroController;
    private GameObject xichengqiObject;
    private GameObject heroNode;
    private GameObject go;
    XiChengQi xcq;
    public override void Release()
    {
        if (persistLife) {
            return;
        }
        heroController = PlayerSession.getInstance().heroController;

        // Must run before StartTime so UpdateLife counts this scaled value. For example,
        // initLifeTime 6 × MagentTime 1.5 gives 9 s.
        persistTime = initLifeTime * PlayerSession.getInstance().GetHeroModelById(PlayerSession.getInstance().selectHeroId).MagentTime;

        GamePlayPanelController.getInstance().ShowDialogueText(32005);//播放Npc提示
    }

    public override void StartPersistLife()
    {
        heroController.setXiChengQi(true);
        heroController.setMagnetSkill(true);
        PlayerSession.getInstance().itemController.ChangeItemsColliderSize(true);
        
        // The cooldown UI gets the model's unscaled left time, not persistTime.
        GamePlayPanelController.getInstance().ShowCoolDown(information.getLeftTime());
        PlayAudio(int.Parse(information.getAudio()),false);
    }

    public override void EndPersistLife()
    {
        heroController.setMagnetSkill(false);
        // The attractor flag stays on while the super magnet is in use, so ending the normal
        // magnet does not cancel it.
        if (heroController.superMagnetSkillStatus != Const.SUPERMAGNETSTARTUSE)
        {
            heroController.setXiChengQi(false);
            
        }
        PlayerSession.getInstance().itemController.ChangeItemsColliderSize(false);
    }
}
