/*
 * Defines a coroutine that waits one frame, re-applies the hero's current move speed, clears
 * isFeiXingQiSkill, sets the camera to WingOver and detaches the object at Hero/HuaXiangJi from
 * its parent.
 */
using UnityEngine;
using System.Collections;

public class FlyCraftOverTrigger : MonoBehaviour
{
    IEnumerator flyCraftOver()
    {
        yield return null;
        PlayerSession.getInstance().heroMoveController.setMoveSpeed(PlayerSession.getInstance().heroMoveController.getMoveSpeed());
        PlayerSession.getInstance().heroMoveController.isFeiXingQiSkill = false;
        CameraController.Instance.cameraPoint.setCameraMoveType(CameraMoveType.WingOver);
        GameObject go=GameObject.Find("Hero/HuaXiangJi");
        go.transform.parent=null;
    }
}
