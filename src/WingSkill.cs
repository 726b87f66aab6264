/*
 * Flying-craft skill. Release, skipped if the hero is dead or a period is active, tilts the hero
 * node, activates the craft, attaches the camera to the hero, spawns wing items and jumps.
 * StartPersistLife runs InspectorHeroPosition, which mounts the craft and boosts speed, waits
 * until height 14 and then until a distance past the wing items. WingSkillOver then restores speed
 * and parenting and grants a shield. The end is driven by distance, not persistTime, since
 * EndPersistLife is empty.
 */
using UnityEngine;
using System.Collections;

public class WingSkill : GameBaseSkill
{
    private GameObject flyCraftObject;
    private GameObject hero;
    private GameObject heroNode;
    private GameObject go;
    private FlyCraft tf;
    private bool isFlyUp;
    private bool isFlyDown;
    private GameObject camera_;
    private float speed_;

    void Awake()
    {
        // Requires the session's hero controller to exist when this component awakes.
        hero = PlayerSession.getInstance().heroController.gameObject;
    }
	
    public override void Release()
    {
        if (PlayerSession.getInstance().heroController.heroLiveStatus == Const.HEROISDIED)
        {
            return;
        }
        if (persistLife) {
            return;
        }
        flyCraftObject = GameObject.Find("Hero/FlyCraftObject");
        heroNode = GameObject.Find("Hero/HeroNode");
        heroNode.transform.Rotate(325, 0, 0);
        go = PlayerSession.getInstance().heroController.heroInfo.flyBone170;
        tf = flyCraftObject.GetComponent<FlyCraft>();
        tf.setFlyCraftActive(true);
        GamePlayPanelController.getInstance().ShowDialogueText(32001);
        CameraController.Instance.cameraPoint.transform.parent = hero.transform;
        CameraController.Instance.cameraPoint.setCameraMoveType(CameraMoveType.FlyCraft);
        PlayerSession.getInstance().heroController.setWingSkill(true);
        PlayerSession.getInstance().itemController.CreateWingItems(PlayerSession.getInstance().heroController.gameObject.transform.position);
        PlayerSession.getInstance().heroMoveController.playJump();

        // Speed snapshot taken before the boost; stopHeroAnimator adds 5 to it and WingSkillOver
        // restores it, so 18 becomes 23 and then 18.
        speed_ = PlayerSession.getInstance().heroMoveController.getMoveSpeed();
    }

    public override void StartPersistLife()
    {
        StartCoroutine("InspectorHeroPosition");
    }

    IEnumerator InspectorHeroPosition()
    {
        bool positionHeroY = true;
        stopHeroAnimator();
        while (positionHeroY)
        {
            // Checked before yielding, so the hero can rise past 14 for a frame before being
            // snapped back to exactly 14.
            if(hero.transform.position.y >= 14f)
            {
                positionHeroY = false;
            }
            yield return null; 
        }
        hero.transform.position = new Vector3(hero.transform.position.x, 14f, hero.transform.position.z);
        PlayerSession.getInstance().heroMoveController.isFeiXingQiSkill = true;

        // The flight ends 225 units past the wing point. For example, wing point z 100 ends it at
        // z 325.
        float wingLength = PlayerSession.getInstance().itemController.heroByWingPoint.z + 35f + 190f;
        bool endWhile = false;
        float heroZ = PlayerSession.getInstance().heroController.gameObject.transform.position.z;
        while (heroZ < wingLength && !endWhile)
        {
            // Death also exits the loop after one more frame, and WingSkillOver still runs.
            if (PlayerSession.getInstance().heroController.heroLiveStatus == Const.HEROISDIED)
            {
                endWhile = true;
            }
            heroZ = PlayerSession.getInstance().heroController.gameObject.transform.position.z;
            yield return null;
        }

        WingSkillOver();
    }

    public void stopHeroAnimator()
    {
        // Uses flyCraftObject and go cached by Release, which must have run first.
        flyCraftObject.transform.parent = go.transform;
        flyCraftObject.transform.localPosition = new Vector3(0.23f, -0.191f, 0.005f);
        flyCraftObject.transform.localRotation = Quaternion.Euler(273.8921f, 357.2099f, 90f);
        PlayerSession.getInstance().heroMoveController.GetHeroAnimator().FeixingQiStartMove();
        PlayerSession.getInstance().heroMoveController.setMoveSpeed(speed_+5);
    }

    void WingSkillOver()
    {
        PlayerSession.getInstance().heroMoveController.GetHeroAnimator().FeixingQiEndMove();
        PlayerSession.getInstance().heroMoveController.setMoveSpeed(speed_);
        PlayerSession.getInstance().heroMoveController.isFeiXingQiSkill = false;
        tf.setFlyCraftActive(false);
        flyCraftObject.transform.parent = heroNode.transform.parent;
        heroNode.transform.localRotation = Quaternion.identity;
        // Grants the shield skill when the flight ends.
        PlayerSession.getInstance().heroController.ReleaseSkill(GameAssetPool.ShieldSkillId);
        PlayerSession.getInstance().heroMoveController.setMoveSpeed(speed_);
        PlayerSession.getInstance().heroMoveController.GetHeroAnimator().FlySpiralBegin();
        PlayerSession.getInstance().itemController.DestroyItemsByWingId(GameAssetPool.WingSkillId);
        //关闭飞行器特效
        CloseAllEffect();
    }

    public override void EndPersistLife()
    {
    }
}
