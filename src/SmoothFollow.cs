/*
 * A camera controller with an intro phase and a follow phase. StartStepOne slides the camera's z
 * from where it is to -24 over 2.2 s, and 0.5 s later ThreeStep turns on StepThree. StepThree
 * keeps the camera distance behind and height above the target with damped yaw and height, while a
 * coroutine eases distance to 8.5 and height to 2.5. After SetDamping, the camera's x comes from
 * currentX, which the heroMove swipe handler lerps between -1.32, 0 and 1.32 over 0.16 s.
 * MoveCameraForDisplayHero reuses currentX, height and distance to pan and zoom onto the hero
 * while it turns around.
 */
using UnityEngine;
using System.Collections;
using System;

//手机滑动控制英雄移动方位时，相机显示为平滑移动
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{

    public Transform target;
    public Transform hero;

    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f; // 高度延迟
    public float rotationDamping = 3.0f; // 相机转动等待时间

    public Vector3 velocity = Vector3.zero; // 运动量

    private Transform _thisTransform; // 相机自身坐标

    /// <summary>
    /// Used only by the StepOne slide in LateUpdate; the coroutines keep their own local time.
    /// </summary>
    private float time = 0.0f; // 时间控制

    //以下都是英雄起播动画控制相机的变量，用于控制相机的方位
    private bool StepOne = false;
    private bool StepTwo = false;
    private bool StepThree = false;

    /// <summary>
    /// 2.2 s for the StepOne slide. StartStepThree sets it to 1.0, and SmoothFollowToCameraPoint
    /// then uses that value.
    /// </summary>
    private float spentTime = 2.2f;

    public bool isLookAt = true;

    private float moveTime = 0.16f; // 移动时间
    /// <summary>
    /// Kept between swipes, so a swipe and lane combination that matches no case reuses the
    /// previous target.
    /// </summary>
    private float targetX = 1.32f; // 目标位置

    private SwipeDir userSwipe; // 用户滑动方向

    /// <summary>
    /// The lateral camera x, applied in LateUpdate only once startAnimationOver is true.
    /// </summary>
    public float currentX;

    private float currentZ;

    private bool startAnimationOver = false; // 开始动画完毕

    /// <summary>
    /// Values saved by LerpCameraPositionStep1; LerpCameraPositionStep2 restores only _currentX.
    /// </summary>
    private float _currentX;
    private float _height;
    private float _distance;

    // Use this for initialization
    void Start()
    {

        _thisTransform = transform;
        // Subscribes in Start, so heroMoveController must already exist on the session.
        PlayerSession.getInstance().heroMoveController.heroMove += heroMoveController_heroMove;
    }

    void heroMoveController_heroMove(SwipeDir swipe, HeroOnRoadPosition heroOnRoadPosition_)
    {

        userSwipe = swipe;

        // Stopping the running lane move keeps two swipes from fighting over currentX.
        StopCoroutine("heroMoveCameraPoint");
        StartCoroutine("heroMoveCameraPoint", heroOnRoadPosition_);
    }

    /// <summary>
    /// 英雄移动时控制相机的协程
    /// </summary>
    /// <returns>The move camera point.</returns>
    IEnumerator heroMoveCameraPoint(HeroOnRoadPosition heroOnRoadPosition_)
    {
        float time = 0;
        float x = _thisTransform.position.x;
        // The passed position is treated as the lane the hero starts from. Left from Middle goes
        // to -1.32, Left from Right to 0, Right from Middle to 1.32, and Right from Left to 0.
        switch (userSwipe)
        {
            case SwipeDir.Left:
                switch (heroOnRoadPosition_)
                {
                    case HeroOnRoadPosition.Middle:
                        targetX = -1.32f;
                        break;
                    case HeroOnRoadPosition.Right:
                        targetX = 0;
                        break;
                    default: break;
                }
                break;
            case SwipeDir.Right:
                switch (heroOnRoadPosition_)
                {
                    case HeroOnRoadPosition.Middle:
                        targetX = 1.32f;
                        break;
                    case HeroOnRoadPosition.Left:
                        targetX = 0;
                        break;
                    default: break;
                }
                break;
        }

        while (time <= moveTime)
        {
            // This lerps from the camera x captured at the start. The last partial step can stop
            // short, so the line after the loop snaps to the exact target.
            currentX = Mathf.Lerp(x, targetX, time / moveTime);
            time += Time.deltaTime;

            yield return null;
        }
        currentX = targetX;
    }

    void LateUpdate()
    {
        if (!target)
            return;

        if (StepThree)
        {
            // Calculate the current rotation angles
            var wantedRotationAngle = target.eulerAngles.y;
            var wantedHeight = target.position.y + height;

            var currentRotationAngle = _thisTransform.eulerAngles.y;
            var currentHeight = _thisTransform.position.y;

            // Damp the rotation around the y-axis
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

            // Damp the height
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

            // Convert the angle into a rotation
            var currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

            // Set the position of the camera on the x-z plane to:
            // distance meters behind the target
            _thisTransform.position = target.position;
            // Places the camera distance units behind the target along the damped yaw.
            _thisTransform.position -= currentRotation * Vector3.forward * distance;

            // Set the height of the camera
            //英雄和场景的动画做完后才能让相机X轴的值为英雄的值，否则就是xyz不变
            _thisTransform.position = new Vector3(startAnimationOver ? currentX : _thisTransform.position.x, currentHeight, _thisTransform.position.z);

        }
        if (StepOne)
        {

            if (time < spentTime)
            {
                // Example: with spentTime 2.2, at time 1.1 the z is halfway between the starting z
                // and -24.
                _thisTransform.position = new Vector3(_thisTransform.position.x, _thisTransform.position.y, Mathf.Lerp(currentZ, -24, (time) / spentTime));
                time += Time.deltaTime;
            }
            else
            {
                // Clearing StepOne makes the 0.5 s Invoke below get scheduled only once.
                StepOne = false;
                Invoke("ThreeStep", 0.5f);
            }

        }
        // SetDamping turns LookAt off. MoveCameraForDisplayHero turns it back on.
        if (isLookAt)
        {
            _thisTransform.LookAt(target);
        }
    }




    // 设置高度延迟和转动等待时间
    public void SetDamping()
    {
        //手机滑动的移动速度
        heightDamping = 8f;
        rotationDamping = 8f;
        startAnimationOver = true;
        isLookAt = false;

    }

    // 以下都是英雄起播动画控制相机的方法，用于控制相机的方位

    public void StartStepOne()
    {
        StepOne = true;
        currentZ = _thisTransform.position.z;
    }

    // 调起动画的最后一步

    public void ThreeStep()
    {
        StartStepThree();
        CameraController.Instance.cameraPoint.CameraPointReset();
    }

    // 以下是调起动画的方法，用于控制相机的方位
    public void StartStepThree()
    {
        // From here LateUpdate follows the target every frame, with softer damping (height 1,
        // rotation 4) until SetDamping raises both to 8.
        StepThree = true;
        heightDamping = 1.0f;
        rotationDamping = 4.0f;
        spentTime = 1.0f;
        StartCoroutine(SmoothFollowToCameraPoint());
    }

    /// <summary>
    /// 相机平滑过渡到摄像机设置的方位点
    /// </summary>
    /// <returns>The follow to camera point.</returns>
    IEnumerator SmoothFollowToCameraPoint()
    {
        float time = 0;
        // Starting values captured so the lerp runs from them. For example, distance 10 reaches
        // 8.5 after the 1 s spentTime.
        float z = distance;
        float y = height;
        while (time <= spentTime)
        {
            distance = Mathf.Lerp(z, 8.5f, time / spentTime);
            height = Mathf.Lerp(y, 2.5f, time / spentTime);
            time += Time.deltaTime;

            yield return null;
        }
    }

    /// <summary>
    /// 展示英雄时，为英雄所用镜头相应的调整方法
    /// </summary>
    public void MoveCameraForDisplayHero()
    {
        // The target is moved onto the hero 0.6 units up, and CameraPoint is disabled so it no
        // longer drives the target during the display.
        target.parent = hero;
        target.localPosition = new Vector3(0, 0.6f, 0);
        target.GetComponent<CameraPoint>().enabled = false;
        isLookAt = true; // 展示英雄时 相机一直都要看着英雄
        // The hero starts turning 1 s in, while the camera move runs for 3 s plus 2 s.
        Invoke("RotationHero", 1F);
        StartCoroutine("LerpCameraPositionStep1");
    }

    /// <summary>
    /// 展示英雄镜头时英雄转身
    /// </summary>
    void RotationHero()
    {
        StartCoroutine("HeroTurnBody");
    }

    /// <summary>
    /// 英雄转身协程
    /// </summary>
    /// <returns>The turn body.</returns>
    IEnumerator HeroTurnBody()
    {
        float time = 0;
        float spentTime = 2.0f;
        while(time <= spentTime)
        {
            // The HeroNode child turns from 0 to -180 degrees of yaw over 2 s.
            hero.FindChild("HeroNode").localRotation = Quaternion.Euler(new Vector3(0, Mathf.Lerp(0, -180, time/spentTime), 0));
            time += Time.deltaTime;

            yield return null;
        }
    }

    /// <summary>
    /// 全部英雄镜头转身完成后把相机处于中间 右边的width的步骤
    /// </summary>
    /// <returns>The position step1.</returns>
    IEnumerator LerpCameraPositionStep1()
    {
        float time = 0;
        float spentTime = 3;
        float x = currentX;
        float y = height;
        float z = distance;
        // Saved before the lerp so step 2 can bring x back to its pre-display value.
        _currentX = currentX;
        _height = height;
        _distance = distance;

        while(time <= spentTime)
        {
            // currentX shows only after SetDamping, and height and distance apply only while
            // StepThree is set.
            currentX = Mathf.Lerp(x, -2.5f, time / spentTime);
            height = Mathf.Lerp(y, 0.2f, time / spentTime);
            distance = Mathf.Lerp(z, 3.5f, time / spentTime);
            time += Time.deltaTime;
            yield return null;
        }
        // Step 2 starts only after step 1's full 3 s, returning x over 2 s while height and
        // distance stay at 0.2 and 3.5.
        StartCoroutine("LerpCameraPositionStep2");
    }

    IEnumerator LerpCameraPositionStep2()
    {
        float time = 0;
        float spentTime = 2;
        float x = currentX;
        float y = height;
        float z = distance;
        while (time <= spentTime)
        {
            currentX = Mathf.Lerp(x, _currentX, time / spentTime);
            time += Time.deltaTime;
            yield return null;
        }
    }
}
