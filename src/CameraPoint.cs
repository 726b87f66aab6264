using UnityEngine;
using System.Collections;

/// <summary>
/// The point the chase camera (SmoothFollow) follows and looks at. It keeps to the hero's camera
/// target in x, z and heading; its height trails the hero at a speed set by the CameraMoveType,
/// so a jump hardly moves the camera while a ramp, a jump board or a flight is followed closely.
/// The paper airplane and the spiral road pull it back behind the hero for a while.
/// </summary>
public class CameraPoint : MonoBehaviour
{
    public CameraMoveType cameraMoveType = CameraMoveType.RampOver;
    public float heightOffset = 0f;
    public float slowHeightDamping = 2f;   //平地跑，跳起时相机基本不动
    public float fastHeightDamping = 8f;   //坡道、拱门、过渡段，跟着地面高度走
    public float followHeightDamping = 20f; //挂在英雄身上（跳板、飞行器、翅膀）
    public float paperAirplaneBackDistance = 2f;
    public float spiralBackDistance = 3f;
    public float moveTime = 1f;

    private float heightDamping = 2f;
    private float backDistance;
    private bool isWork;

    void Awake()
    {
        heightDamping = slowHeightDamping;
    }

    void LateUpdate()
    {
        if (!isWork)
        {
            return;
        }
        Transform follow = GetFollowTarget();
        if (follow == null)
        {
            return;
        }
        Vector3 wanted = follow.position - Quaternion.Euler(0, follow.eulerAngles.y, 0) * Vector3.forward * backDistance;
        float y = Mathf.Lerp(transform.position.y, follow.position.y + heightOffset, heightDamping * Time.deltaTime);
        transform.position = new Vector3(wanted.x, y, wanted.z);
        transform.rotation = Quaternion.Euler(0, follow.eulerAngles.y, 0);
    }

    /// <summary>
    /// The hero's camera target (camTargetOrig, turned by the circular roads) when there is one,
    /// else the hero itself.
    /// </summary>
    Transform GetFollowTarget()
    {
        HeroController hero = PlayerSession.getInstance().heroController;
        if (hero == null)
        {
            return null;
        }
        return hero.camTargetOrig != null ? hero.camTargetOrig : hero.transform;
    }

    /// <summary>
    /// Sets how closely the height follows. The *Over types end a flight, a ramp or a special
    /// section: the point leaves the hero and eases back to the running height.
    /// </summary>
    public void setCameraMoveType(CameraMoveType moveType)
    {
        cameraMoveType = moveType;
        switch (moveType)
        {
            case CameraMoveType.Arc:
            case CameraMoveType.FeixingQi:
            case CameraMoveType.FlyCraft:
                heightDamping = followHeightDamping;
                break;
            case CameraMoveType.Ramp:
            case CameraMoveType.RampSheepCountry:
            case CameraMoveType.RampSheepCountryMiddle:
            case CameraMoveType.RampSheepCountryLeft:
            case CameraMoveType.ArchedDoor:
            case CameraMoveType.TransitionA:
            case CameraMoveType.TransitionB:
                heightDamping = fastHeightDamping;
                break;
            default:
                transform.parent = null;
                heightDamping = slowHeightDamping;
                break;
        }
    }

    /// <summary>
    /// 相机点重新工作：离开英雄，直接跳到英雄的位置（复活、过门、boss 出现）
    /// </summary>
    public void CameraPointWork()
    {
        transform.parent = null;
        isWork = true;
        SnapToTarget();
    }

    /// <summary>
    /// 相机点复位：回到平地跑的状态，取消后移，跳到英雄的位置
    /// </summary>
    public void CameraPointReset()
    {
        enabled = true;
        StopCoroutine("MoveBackDistance");
        backDistance = 0f;
        setCameraMoveType(CameraMoveType.RampOver);
        isWork = true;
        SnapToTarget();
    }

    void SnapToTarget()
    {
        Transform follow = GetFollowTarget();
        if (follow != null)
        {
            transform.position = follow.position - Quaternion.Euler(0, follow.eulerAngles.y, 0) * Vector3.forward * backDistance + Vector3.up * heightOffset;
            transform.rotation = Quaternion.Euler(0, follow.eulerAngles.y, 0);
        }
    }

    public void PaperAirplaneCameraMoveBack()
    {
        MoveTo(paperAirplaneBackDistance, 0f);
    }

    public void PaperAirplaneCameraMoveForward()
    {
        MoveTo(0f, 0f);
    }

    /// <summary>
    /// delay: seconds before the point starts moving back.
    /// </summary>
    public void SprialCameraMoveBack(float delay)
    {
        MoveTo(spiralBackDistance, delay);
    }

    public void SprialCameraMoveForward(float delay)
    {
        MoveTo(0f, delay);
    }

    void MoveTo(float distance, float delay)
    {
        StopCoroutine("MoveBackDistance");
        StartCoroutine("MoveBackDistance", new Vector2(distance, delay));
    }

    IEnumerator MoveBackDistance(Vector2 distanceAndDelay)
    {
        if (distanceAndDelay.y > 0)
        {
            yield return new WaitForSeconds(distanceAndDelay.y);
        }
        float from = backDistance;
        float time = 0f;
        while (time < moveTime)
        {
            backDistance = Mathf.Lerp(from, distanceAndDelay.x, time / moveTime);
            time += Time.deltaTime;
            yield return null;
        }
        backDistance = distanceAndDelay.x;
    }
}
