using UnityEngine;

/// <summary>
/// Cake: gives back one heart, up to the hero's full hearts (恢复一点生命).
/// </summary>
public class CakeSkill : GameBaseSkill
{
    public override void Release()
    {
        HeroController heroController = PlayerSession.getInstance().heroController;
        if (heroController.nowHp < heroController.fullHp)
        {
            heroController.nowHp++;
        }
        GamePlayPanelController.getInstance().UpdateHP();
        PlayEffect(information.getEffectParent(), information.getPositionSkill(), Quaternion.identity);
        PlayAudio(int.Parse(information.getAudio()));
    }
}
