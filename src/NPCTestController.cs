/*
 * Walks an NPC in a straight line through a CharacterController while it is enabled. OnEnable
 * re-enables the controller, picks forward or backward from moveDirectionType and starts the run
 * animation. Update moves it each frame until the game reaches GameOver, and OnDisable stops the
 * movement.
 */
using UnityEngine;

public class NPCTestController : ItemSpawn
{
    public Animator heroAnimator;
    private Transform _thisTransform;
    public TextMesh NpcName;
    public bool isStartMove = false;
    public static float ANIMATORSPEED = 1f;
    private CharacterController npcCharacterController;
    private Vector3 movement;
    private int isIdle = 0;
    private int isRunAnimator = 0;
    public MoveDirectionType moveDirectionType;
    private float animatorSpeed = ANIMATORSPEED;
    /// <summary>
    /// Speed in units per second along moveDirection.
    /// </summary>
    public int moveSpeed = 2;

    private Vector3 moveDirection = Vector3.zero; // The direction vector of the body

    private void Awake()
    {
        _thisTransform = transform;
        isIdle = Animator.StringToHash("isIdle");
        isRunAnimator = Animator.StringToHash("isRun");
    }

    private void OnEnable()
    {
        InitParameter();
        MoveStart();
        AnimatorStart();
    }

    /// <summary>
    /// Sets the name from the config entry for the current map tile count, leaving the label
    /// untouched when none is assigned.
    /// </summary>
    private void InitNPCName() {
        int mapCount = PlayerSession.getInstance().MapTileCount;
        NPCNameModel npcNameModel = ConfigContext.GetInstance().GetNPCNameByTileCount(mapCount);
        if (NpcName != null) {
            NpcName.text = npcNameModel.getNpcName();
        }
    }

    private void OnDisable()
    {
        StopRun();
    }

    /// <summary>
    /// Re-enables the controller each time the NPC is reused. A direction type other than Forward
    /// or Back keeps the previous moveDirection.
    /// </summary>
    private void InitParameter() {
        if (npcCharacterController == null)
        {
            npcCharacterController = gameObject.GetComponent<CharacterController>();
        }
        
        npcCharacterController.enabled = true;
        //此处判断方向
        switch (moveDirectionType)
        {
            case MoveDirectionType.Forward:
                moveDirection = _thisTransform.forward;
                break;
            case MoveDirectionType.Back:
                moveDirection = _thisTransform.forward * (-1);
                break;
        }
        animatorSpeed = ANIMATORSPEED;
    }

    
    public void MoveStart()
    {
        isStartMove = true;
    }
    private void AnimatorStart()
    {
        heroAnimator.speed = animatorSpeed;
        heroAnimator.SetBool(isRunAnimator, true);
    }

    private void Update()
    {
        if (isStartMove && GamePlay.main.gameStatus != GameStatusEnum.GameOver)
        {
            MovePosition();
        }
    }

    /// <summary>
    /// Horizontal motion scales with frame time: at speed 2 and 60 fps that is about 0.033 units
    /// per frame. The downward 0.2 units is added per frame, independent of frame time.
    /// </summary>
    private void MovePosition () 
    {
        movement = moveDirection * moveSpeed;
        movement *= Time.deltaTime;
        movement += new Vector3(0f, -0.2f, 0f);
        //移动
        npcCharacterController.Move(movement);
    }

    /// <summary>
    /// Only stops the movement; the animator stays in its run state.
    /// </summary>
    public void StopRun()
    {
        isStartMove = false;
    }

    public void HeroIdle()
    {
       heroAnimator.SetBool(isIdle, false);

    }

}
