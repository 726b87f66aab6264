using UnityEngine;

/// <summary>
/// Double stars: GoldCoinStep is 2 for the skill's time (星星得分翻倍), so the settlement doubles
/// the stars and the pause and game over panels show the double mark; then it is 1 again.
/// </summary>
public class DoubleGoldCoinSkill : GameBaseSkill
{
    public override void Release()
    {
        if (persistLife) {
            return;
        }
        GamePlayPanelController.getInstance().ShowCoolDown(information.getLeftTime());
        PlayAudio(int.Parse(information.getAudio()));
    }

    public override void StartPersistLife()
    {
        PlayerSession.getInstance().GoldCoinStep = 2;
    }

    public override void EndPersistLife()
    {
        PlayerSession.getInstance().GoldCoinStep = 1;
    }
}
