/*
 * Runs an NPC with a name label through a CharacterController and an Animator. Each time it is
 * enabled, the label is set from the name config for the current map tile count, the run animation
 * starts and the forward direction is recorded; Start also hashes the animator parameters and
 * fills in missing components. Update moves the NPC only while isStartMove is set, and disabling
 * it switches the animator to idle, then clears the idle flag 0.2 s later.
 */
using UnityEngine;

public class NPCController : MonoBehaviour
{
    private Vector3 movement = Vector3.zero;
    private Vector3 targetPosition;
    public Vector3 moveDirection=Vector3.zero;
    private Vector3 targetDirection;

    public Animator heroAnimator;
    private Transform _thisTransform;
    /// <summary>
    /// 当前垂直运动速度
    /// </summary>
    private float verticalSpeed;
    /// <summary>
    /// 角色控制器
    /// </summary>
    public CharacterController heroCharacterController;
    public TextMesh NpcName;

    /// <summary>
    /// 重力
    /// </summary>
    private float gravity = 45f;
    private bool isStartMove = false;

    /// <summary>
    /// Shared default that InitParameter copies into moveSpeed.
    /// </summary>
    public static float MOVESPEED = 4f;
    /// <summary>
    /// 角色移动速度
    /// </summary>
    private float moveSpeed = MOVESPEED;
    //动画
    public static float ANIMATORSPEED = 1f;

    private int isIdle = 0;
    private int isRunAnimator = 0;

    private float animatorSpeed = ANIMATORSPEED;

    /// <summary>
    /// 朝向修改时间
    /// </summary>
    public float rotationInterval = 4f;
    /// <summary>
    /// 垂直方向最大速度
    /// </summary>
    private float maxVerticlVelocity = 10f;


    private void Awake()
    {
        _thisTransform = transform;
    }
    private void Start()
    {
        InitParameter();
        // Hashed once so each animator call avoids a string lookup.
        isIdle = Animator.StringToHash("isIdle");
        isRunAnimator = Animator.StringToHash("isRun");
        int mapCount = PlayerSession.getInstance().MapTileCount;
        NPCNameModel npcNameModel = ConfigContext.GetInstance().GetNPCNameByTileCount(mapCount);
        NpcName.text = npcNameModel.getNpcName();
        InitHeroController();
        MoveStart();
    }
    /// <summary>
    /// Re-reads the name on every activation, so a reused NPC shows a name matching how far the run
    /// has got.
    /// </summary>
    private void OnEnable()
    {
        int mapCount = PlayerSession.getInstance().MapTileCount;
        NPCNameModel npcNameModel = ConfigContext.GetInstance().GetNPCNameByTileCount(mapCount);
        NpcName.text = npcNameModel.getNpcName();
        MoveStart();
    }

    private void OnDisable()
    {
        StopRun();
    }

    private void InitParameter() {
        isStartMove = false;
        moveSpeed = MOVESPEED;
        animatorSpeed = ANIMATORSPEED;
    }

    /// <summary>
    /// Fills only missing references; setting layer 1 to full weight makes that animation layer
    /// fully blend over the base layer.
    /// </summary>
    public void InitHeroController()
    {
        if (heroCharacterController == null)
        {
            heroCharacterController = gameObject.GetComponent<CharacterController>();
        }
        if (heroAnimator == null)
        {
            heroAnimator = gameObject.GetComponentInChildren<Animator>();
        }
        heroAnimator.SetLayerWeight(1, 1f);
    }

    /// <summary>
    /// targetDirection is flattened to the horizontal plane and normalized, while moveDirection
    /// keeps the full forward vector and is pulled toward the target.
    /// </summary>
    public void MoveStart()
    {
        heroAnimator.speed = animatorSpeed;
        heroAnimator.SetBool(isIdle, false);
        heroAnimator.SetBool(isRunAnimator, true);
        targetDirection = _thisTransform.forward;
        targetDirection.y = 0f;
        targetDirection = targetDirection.normalized;
        moveDirection = _thisTransform.forward;
        isStartMove = true;
    }


    private void Update()
    {
        if (isStartMove)
        {
            MovePosition();
        }
    }

    private void MovePosition () {
    }

    /// <summary>
    /// The turn blends by deltaTime × rotationInterval per frame. Gravity of 45 lowers
    /// verticalSpeed until it passes -10: at 60 fps each frame removes 0.75, so about 14 frames.
    /// When moveSpeed is 0 the controller is not moved, but the facing is still updated.
    /// </summary>
    private void SmoothMovement()
    {
        moveDirection = Vector3.Lerp(moveDirection, targetDirection, Time.deltaTime * rotationInterval);
        moveDirection = moveDirection.normalized;
        //增加重力
        if (verticalSpeed > -maxVerticlVelocity)
        {
            verticalSpeed -= gravity * Time.deltaTime;
        }

        if (moveSpeed != 0f)
        {
            movement = moveDirection * moveSpeed + new Vector3(0f, verticalSpeed, 0f);
            movement *= Time.deltaTime;
            heroCharacterController.Move(movement);
        }
        _thisTransform.rotation = Quaternion.LookRotation(moveDirection);

    }

    /// <summary>
    /// isIdle is set now and cleared by HeroIdle 0.2 s later.
    /// </summary>
    private void StopRun()
    {
        isStartMove = false;
        heroAnimator.SetBool(isIdle, true);
        Invoke("HeroIdle", 0.2f);
    }
    public void HeroIdle()
    {
        heroAnimator.SetBool(isIdle, false);
    }
}
