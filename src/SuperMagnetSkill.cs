/*
 * Super magnet. Release caches the hero controller and shows a dialogue. StartPersistLife turns on
 * the attractor and super-magnet flags and plays the audio. EndPersistLife clears neither flag.
 */
using UnityEngine;

public class SuperMagnetSkill : GameBaseSkill
{
    private HeroController heroController;

    public override void Release()
    {
        if (persistLife) {
            return;
        }
        heroController = PlayerSession.getInstance().heroController;
        GamePlayPanelController.getInstance().ShowDialogueText(32005);//播放Npc提示
    }

    public override void StartPersistLife()
    {
        heroController.setXiChengQi(true);
        heroController.setSuperMagnetSkill(true);
        PlayAudio(int.Parse(information.getAudio()),false);
    }

    public override void EndPersistLife()
    {
    }
}
