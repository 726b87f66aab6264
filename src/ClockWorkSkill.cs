using UnityEngine;

/// <summary>
/// Clock (定时器, 放慢时间): the hero runs at half speed for the skill's time, then at the speed it
/// had before.
/// </summary>
public class ClockWorkSkill : GameBaseSkill
{
    // The speed before the slow-down; 0 while the clock is not running.
    private float normalSpeed;

    public override void Release()
    {
        if (persistLife) {
            return;
        }
        GamePlayPanelController.getInstance().ShowCoolDown(information.getLeftTime());
        PlayAudio(int.Parse(information.getAudio()));
    }

    /// <summary>
    /// A clock picked up while one runs restarts the time but does not slow the hero again.
    /// </summary>
    public override void StartPersistLife()
    {
        if (normalSpeed == 0) {
            normalSpeed = PlayerSession.getInstance().heroMoveController.getMoveSpeed();
            PlayerSession.getInstance().heroMoveController.setMoveSpeed(normalSpeed / 2);
        }
    }

    public override void EndPersistLife()
    {
        PlayerSession.getInstance().heroMoveController.setMoveSpeed(normalSpeed);
        normalSpeed = 0;
    }
}
