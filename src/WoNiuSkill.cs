/*
 * Snail ride. Release caches the hero controller and plays the Life effect under the scene's "UI
 * Root" object. StartPersistLife enables the ride state, disables tile colliders, starts the
 * vehicle skill for persistTime and sets speed 30. EndPersistLife reverses these but sets speed to
 * a fixed 18 rather than the speed from before the ride.
 */
using UnityEngine;

public class WoNiuSkill : GameBaseSkill
{
    private HeroController heroController;
    private GameObject uiRoot;

    public override void Release()
    {
        //播放Npc台词
        heroController = PlayerSession.getInstance().heroController;
        uiRoot = GameObject.Find("UI Root");
        PlayEffect(uiRoot.transform, information.getPositionSkill(), Quaternion.identity);
        GamePlayPanelController.getInstance().ShowDialogueText(32002);//播放Npc提示
    }

    public override void StartPersistLife()
    {
        heroController.setWoNiuStatus(true);
        PlayerSession.getInstance().mapController.ChangeTilesCollider(false);
        heroController.StartZaiJuSkill(persistTime);
        //主角动画骑乘开始
        PlayerSession.getInstance().heroMoveController.GetHeroAnimator().RideStart();
        PlayerSession.getInstance().heroMoveController.setMoveSpeed(30);
    }

    public override void EndPersistLife()
    {
        heroController.setWoNiuStatus(false);

        heroController.StopZaiJuSkill();
        //主角动画骑乘结束
        PlayerSession.getInstance().heroMoveController.GetHeroAnimator().RideStop();
        PlayerSession.getInstance().mapController.ChangeTilesCollider(true);
        PlayerSession.getInstance().heroMoveController.setMoveSpeed(18);

    }
}
