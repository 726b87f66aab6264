/*
 * Moves the runner with one CharacterController.Move per frame, built from forward speed, a capped
 * sideways step toward the target lane, and a gravity arc that stops at the stored floor height
 * groundY. Lane changes, jumps and slides only set targets or vertical speed, and Update applies
 * them over the following frames; while isStartMove or isMove is false, nothing moves. MoveStart
 * starts the run and sets the floor. ResetMove, TurnRoad, OnHeroRelive and Reset re-anchor
 * heading, lane and floor after path animations, turns and revival. A slide sets GamePlay's hero
 * status to DOWN until DownOver, invoked downTime later, sets it back to RUN.
 */
using System;
using UnityEngine;

/// <summary>
/// 主角移动：向前跑、三条道换道、跳、滑，每帧经 CharacterController.Move 移动。与 HeroController 同一物体
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class HeroMoveController : MonoBehaviour
{
    public static float ANIMATORSPEED = 1f;

    public CharacterController heroCharacterController;

    //换道时通知相机：滑动方向和离开的那条道
    public event Action<SwipeDir, HeroOnRoadPosition> heroMove;

    public bool isStartMove;          //开跑（暂停时为 false）
    public bool isFeiXingQiSkill;     //空中飞行，不受重力
    public Vector3 moveDirection = Vector3.forward;

    /// <summary>
    /// Lane centres sit at -1.65, 0 and +1.65 from the middle lane, measured along RightVector.
    /// </summary>
    public float laneWidth = 1.65f;
    /// <summary>
    /// Sideways units per second: at 10, one 1.65 lane change takes about 0.165 seconds.
    /// </summary>
    public float horizontalSpeed = 10f;
    public float gravity = 30f;
    /// <summary>
    /// Apex heights: playJump turns them into launch speeds of sqrt(2 * gravity * height), about
    /// 10.95 for 2 and 30 for 15 at gravity 30.
    /// </summary>
    public float jumpHeight = 2f;
    public float wingJumpHeight = 15f;
    public float downTime = 0.8f;

    private float moveSpeed;
    private float speedBeforeDead;
    private float defaultGravity;
    private float verticalSpeed;
    /// <summary>
    /// Height that Update lands the hero on; MoveStart, ResetMove and OnHeroRelive reset it to the
    /// current height.
    /// </summary>
    private float groundY;
    /// <summary>
    /// Set by jumps, setVerticalSpeed and OpenVerticalMove, and cleared by OnLand; while true it
    /// blocks a second normal jump.
    /// </summary>
    private bool isInAir;
    private bool isMove;              //StopMove/ResetMove：路径动画接管时停下
    private bool isVerticalMove = true;
    private bool isHeroAction = true; //能否操作
    private bool isJumpBoard;
    private float laneX;              //离中间道的横向距离
    private float targetLaneX;
    private HeroOnRoadPosition heroOnRoadPosition = HeroOnRoadPosition.Middle;
    private HeroWorldDirection heroWorldDirection = HeroWorldDirection.Forward;
    private RunPositions runPosition;
    private HeroController heroController;

    void Awake()
    {
        PlayerSession.getInstance().heroMoveController = this;
        heroCharacterController = GetComponent<CharacterController>();
        // Saved before anything changes gravity, so that OnLand and Reset can restore it.
        defaultGravity = gravity;
    }

    void Start()
    {
        heroController = GetComponent<HeroController>();
        groundY = transform.position.y;
    }

    void Update()
    {
        // Paused, or handed to a path animation: no forward, sideways or gravity motion happens at
        // all.
        if (!isStartMove || !isMove)
        {
            return;
        }
        float dt = Time.deltaTime;
        Vector3 motion = moveDirection * moveSpeed * dt;

        float step = horizontalSpeed * dt;
        // Steps toward the target and snaps once the gap is at most one step: going from 0 to 1.65
        // in 0.2 steps gives 0.2 … 1.6, then exactly 1.65, never past it.
        float x = Mathf.Abs(targetLaneX - laneX) <= step ? targetLaneX : laneX + (targetLaneX > laneX ? step : -step);
        motion += RightVector() * (x - laneX);
        laneX = x;

        if (isVerticalMove && !isFeiXingQiSkill)
        {
            float v0 = verticalSpeed;
            verticalSpeed -= gravity * dt;
            // Averages the speeds before and after gravity: v0 10.95, g 30 and dt 0.02 give v
            // 10.35 and dy of about 0.213.
            float dy = (v0 + verticalSpeed) * 0.5f * dt;
            float y = transform.position.y;
            //没有地面碰撞，落到起跑时的高度就算着地
            if (verticalSpeed < 0 && y + dy <= groundY)
            {
                // Above the floor, the step is cut so it lands exactly on groundY (y 0.1, groundY
                // 0 gives dy -0.1); at or below the floor, dy is 0, so the hero is never lifted.
                dy = groundY - y < 0 ? groundY - y : 0f;
                verticalSpeed = 0;
                if (isInAir)
                {
                    OnLand();
                }
            }
            motion.y = dy;
        }
        else
        {
            // Cleared so that turning gravity back on starts a fall from rest, not an old arc.
            verticalSpeed = 0;
        }
        heroCharacterController.Move(motion);
    }

    void OnLand()
    {
        isInAir = false;
        gravity = defaultGravity;
        if (isJumpBoard)
        {
            isJumpBoard = false;
            heroController.setJumpBoard(false);
        }
    }

    static Vector3 DirectionVector(HeroWorldDirection direction)
    {
        switch (direction)
        {
            case HeroWorldDirection.Right:
                return Vector3.right;
            case HeroWorldDirection.Back:
                return Vector3.back;
            case HeroWorldDirection.Left:
                return Vector3.left;
            default:
                return Vector3.forward;
        }
    }

    //跑动方向的右手边，三条道沿它排开
    Vector3 RightVector()
    {
        // The next heading clockwise is the right hand: Forward gives Vector3.right, and Left
        // wraps round to Forward.
        return DirectionVector((HeroWorldDirection)(((int)heroWorldDirection + 1) % 4));
    }

    bool CanControl()
    {
        // Gate for lane changes, slides and normal jumps; all four conditions must hold.
        return isStartMove && isMove && isHeroAction && heroController.heroLiveStatus == HeroLiveStatus.Live;
    }

    public HeroInfo GetHeroAnimator()
    {
        return heroController.heroInfo;
    }

    #region 跑

    public void MoveStart()
    {
        isStartMove = true;
        isMove = true;
        groundY = transform.position.y;
        GetHeroAnimator().Run();
    }

    public void StopMove()
    {
        // Leaves isStartMove set, so ResetMove alone is enough to resume the run.
        isMove = false;
    }

    //路径动画走完后接着跑，这里就是新的地面
    public void ResetMove()
    {
        isMove = true;
        isInAir = false;
        verticalSpeed = 0;
        groundY = transform.position.y;
    }

    public void setMoveSpeed(float speed)
    {
        moveSpeed = speed;
    }

    public float getMoveSpeed()
    {
        return moveSpeed;
    }

    public void setAnimatorSpeed(float speed)
    {
        GetHeroAnimator().heroAnimator.speed = speed;
    }

    public void CloseHeroAction()
    {
        isHeroAction = false;
    }

    public void OpenHeroAction()
    {
        isHeroAction = true;
    }

    public void NotifyMoveCamera(RunPositions position)
    {
        runPosition = position;
    }

    public HeroOnRoadPosition getHeroOnRoadPosition()
    {
        return heroOnRoadPosition;
    }

    public HeroWorldDirection getHeroWorldDirection()
    {
        return heroWorldDirection;
    }

    public Vector3 getHeroLocalPosition()
    {
        return transform.localPosition;
    }

    #endregion

    #region 换道

    public void turnLeft()
    {
        if (!CanControl() || heroOnRoadPosition == HeroOnRoadPosition.Left)
        {
            return;
        }
        if (heroMove != null)
        {
            // Fires with the lane being left, before SetLane replaces it.
            heroMove(SwipeDir.Left, heroOnRoadPosition);
        }
        SetLane(heroOnRoadPosition - 1);
        GetHeroAnimator().Left();
    }

    public void turnRight()
    {
        if (!CanControl() || heroOnRoadPosition == HeroOnRoadPosition.Right)
        {
            return;
        }
        if (heroMove != null)
        {
            heroMove(SwipeDir.Right, heroOnRoadPosition);
        }
        SetLane(heroOnRoadPosition + 1);
        GetHeroAnimator().Right();
    }

    void SetLane(HeroOnRoadPosition position)
    {
        heroOnRoadPosition = position;
        // The ordinal minus one gives the offset: Left -1.65, Middle 0, Right +1.65.
        targetLaneX = ((int)position - 1) * laneWidth;
    }

    /// <summary>
    /// 停下正在进行的换道：true 直接放到要去的道上，false 停在原地
    /// </summary>
    public void StopHorizontalMove(bool isToLane)
    {
        if (isToLane)
        {
            heroCharacterController.Move(RightVector() * (targetLaneX - laneX));
            laneX = targetLaneX;
        }
        else
        {
            targetLaneX = laneX;
            // Picks the nearest lane centre: laneX 1.0 gives 1.0/1.65 ≈ 0.61, which rounds to 1,
            // so Right; 0.7 rounds to 0, so Middle.
            heroOnRoadPosition = (HeroOnRoadPosition)(Mathf.Clamp(Mathf.RoundToInt(laneX / laneWidth), -1, 1) + 1);
        }
    }

    //左右转弯门的路径走完：朝向转 90 度，回到中间道接着跑
    public void LeftArcFinish()
    {
        // Three clockwise steps make one left turn.
        TurnRoad(3);
    }

    public void RightArcFinish()
    {
        TurnRoad(1);
    }

    void TurnRoad(int step)
    {
        heroWorldDirection = (HeroWorldDirection)(((int)heroWorldDirection + step) % 4);
        moveDirection = DirectionVector(heroWorldDirection);
        transform.rotation = Quaternion.LookRotation(moveDirection);
        heroController.heroNode.localRotation = Quaternion.identity;
        laneX = targetLaneX = 0;
        heroOnRoadPosition = HeroOnRoadPosition.Middle;
        ResetMove();
    }

    #endregion

    #region 跳和滑

    public void playJump()
    {
        bool isWing = heroController.wingSkillStatus == SkillStatus.SkillActive;
        // With the wing skill active, neither the input gate nor being in the air stops the jump.
        if (!isWing && (!CanControl() || isInAir))
        {
            return;
        }
        if (GamePlay.main.getHeroStarus() == HeroStatus.DOWN)
        {
            // A jump ends a slide at once: the pending timer is dropped and DownOver sets RUN now.
            CancelInvoke("DownOver");
            DownOver();
        }
        verticalSpeed = Mathf.Sqrt(2f * gravity * (isWing ? wingJumpHeight : jumpHeight));
        isInAir = true;
        GetHeroAnimator().PlayJump();
    }

    public void playDown()
    {
        if (!CanControl())
        {
            return;
        }
        //空中下滑：直接落地
        if (isInAir && isVerticalMove && !isFeiXingQiSkill)
        {
            // Dives at twice the normal launch speed, about -21.9 at the defaults, so the landing
            // comes fast.
            verticalSpeed = -Mathf.Sqrt(2f * gravity * jumpHeight) * 2f;
        }
        GetHeroAnimator().PlayDown();
        GamePlay.main.setHeroStarus(HeroStatus.DOWN);
        // Restarts the timer so a repeated slide lasts a full downTime and only one DownOver stays
        // pending.
        CancelInvoke("DownOver");
        Invoke("DownOver", downTime);
    }

    void DownOver()
    {
        // Ends the slide only if nothing has changed the status in the meantime.
        if (GamePlay.main.getHeroStarus() == HeroStatus.DOWN)
        {
            GamePlay.main.setHeroStarus(HeroStatus.RUN);
            GetHeroAnimator().PlayDownOver();
        }
    }

    public void setHeroGravity(float value)
    {
        gravity = value;
    }

    public void setVerticalSpeed(float speed)
    {
        verticalSpeed = speed;
        isInAir = true;
    }

    public void setJumpBoardStauts(bool status)
    {
        isJumpBoard = status;
    }

    public void StopVerticalMove()
    {
        isVerticalMove = false;
        verticalSpeed = 0;
    }

    public void OpenVerticalMove()
    {
        isVerticalMove = true;
        isInAir = true;
    }

    //在空中到终点：落地再胜利
    public void playImpactOfftheGroundForVictory()
    {
        verticalSpeed = 0;
        isInAir = false;
        heroCharacterController.Move(new Vector3(0, groundY - transform.position.y, 0));
        heroController.PlayVictoryAnimation();
    }

    #endregion

    #region 死亡与复活

    public void OnHeroDie()
    {
        speedBeforeDead = moveSpeed;
        StopMove();
        CloseHeroAction();
        // Drops a pending DownOver so it cannot set RUN after death.
        CancelInvoke("DownOver");
    }

    /// <summary>
    /// 死后弹窗：活动局结束活动，挑战关弹挑战复活，无尽模式有免费复活次数弹免费复活，否则弹复活
    /// </summary>
    public void displayPanel()
    {
        if (heroController.heroLiveStatus != HeroLiveStatus.Dead)
        {
            return;
        }
        PlayerSession.getInstance().IsShowUIPanel = false;
        // The checks run in this order, so an activity game ends even when free revives remain.
        if (PlayerSession.getInstance().NowActivityId != 0)
        {
            ActivityController.GetInstance().EndActivity();
        }
        else if (RiskLevelController.GetInstance().NowRiskLevelId != 0)
        {
            PopViewGamePlayControl.getInstance().ShowOrCloseReliveRiskLevel(true);
        }
        else if (PlayerSession.getInstance().FreeRebornRecourse > 0)
        {
            PopViewGamePlayControl.getInstance().ShowFreeRebornPop();
        }
        else
        {
            PopViewGamePlayControl.getInstance().ShowRevivePop();
        }
    }

    //复活技能把主角放到复活点后调用
    public void OnHeroRelive()
    {
        Vector3 f = transform.forward;
        // The larger horizontal axis of the facing wins, and ties go to z: (0.6,0,0.8) gives
        // Forward, (0.8,0,-0.6) gives Right.
        if (Mathf.Abs(f.x) > Mathf.Abs(f.z))
        {
            heroWorldDirection = f.x > 0 ? HeroWorldDirection.Right : HeroWorldDirection.Left;
        }
        else
        {
            heroWorldDirection = f.z >= 0 ? HeroWorldDirection.Forward : HeroWorldDirection.Back;
        }
        moveDirection = DirectionVector(heroWorldDirection);
        laneX = targetLaneX = 0;
        heroOnRoadPosition = HeroOnRoadPosition.Middle;
        verticalSpeed = 0;
        isInAir = false;
        groundY = transform.position.y;
    }

    public void RestartGamePlay()
    {
        GetHeroAnimator().ResetAnimator();
        GetHeroAnimator().ResetDeadDownLoop();
    }

    /// <summary>
    /// 复活前重置：停着等倒计时，速度、重力、方向、道都回到跑步时的样子
    /// </summary>
    public void Reset()
    {
        OnHeroRelive();
        isMove = false;
        isVerticalMove = true;
        isFeiXingQiSkill = false;
        isJumpBoard = false;
        gravity = defaultGravity;
        // A saved speed of zero leaves the current moveSpeed unchanged.
        if (speedBeforeDead > 0)
        {
            moveSpeed = speedBeforeDead;
        }
        OpenHeroAction();
    }

    #endregion
}
