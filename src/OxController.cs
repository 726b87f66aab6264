/*
 * Moves an animal NPC in a straight line with a CharacterController. StartRun, an override of
 * DynamicController's, fixes the direction from the transform and moveDirectionType, sets
 * isStartMove and starts the run animation if an animator is set. Update then moves it each frame
 * unless the game is over, and MyOnDisable stops it.
 */
using UnityEngine;
//动物Ox
public class OxController : DynamicController
{
	public Animator heroAnimator;
	public static float ANIMATORSPEED = 1f;
    Transform _thisTransform;
    public TextMesh NpcName;
    public bool isStartMove = false; //npc开始跑的状态

    CharacterController npcCharacterController;
    Vector3 movement;
    int isIdle;


    /// <summary>
    /// ANIMATORSPEED is static, so changing it affects every Ox at its next StartRun, when
    /// InitParameter copies it into this field.
    /// </summary>
    float animatorSpeed = ANIMATORSPEED;
    int isRunAnimator;
    Vector3 moveDirection = Vector3.zero;
    public int moveSpeed = 2;


    public MoveDirectionType moveDirectionType = MoveDirectionType.Forward;
	void Awake()
	{
		_thisTransform = transform;

		isIdle = Animator.StringToHash("isIdle");
		isRunAnimator = Animator.StringToHash("isRun");
	}

    public override void MyStart()
    {
        base.MyStart();
    }
    /// <summary>
    /// 开始逻辑业务
    /// </summary>
    public override void StartRun()
    {
        base.StartRun();

        InitParameter();
        MoveStart();

        if (heroAnimator != null)
        {
            AnimatorStart();
        }
    }

    public override void MyOnDisable()
    {
        base.MyOnDisable();
        StopRun();
    }

    void InitNPCName()
    {
        int  id = PlayerSession.getInstance().MapTileCount;
        NPCNameModel model = ConfigContext.GetInstance().GetNPCNameByTileCount(id);
        if (NpcName != null)
        {
            NpcName.text = model.getNpcName();
        }
    }

    void InitParameter()
    {
        npcCharacterController = GetComponent<CharacterController>();
        npcCharacterController.enabled = true;
        // Only Forward and Back set a direction; any other type leaves moveDirection as it was,
        // which is Vector3.zero on a first run, so the NPC is then only moved downward.
        switch (moveDirectionType)
        {
            case MoveDirectionType.Forward:
                moveDirection = _thisTransform.forward;
                break;
            case MoveDirectionType.Back:
                moveDirection = _thisTransform.forward * -1f;
                break;
            default:
                break;
        }
        animatorSpeed = ANIMATORSPEED;
    }
    /// <summary>
    /// npc开始跑移动逻辑
    /// </summary>
    public void MoveStart()
    {
        isStartMove = true;
    }
    /// <summary>
    /// 动画逻辑
    /// </summary>
    void AnimatorStart()
    {
        heroAnimator.speed = animatorSpeed;
        heroAnimator.SetBool(isRunAnimator, true);
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (isStartMove)
        {
            if (GamePlay.main.gameStatus != GameStatusEnum.GameOver)
            {
                MovePosition();
            }
        }
	}
    void MovePosition()
    {
        movement = moveDirection * moveSpeed;
        movement *= Time.deltaTime;
        // The downward step is added after the deltaTime scaling, so it applies per frame, not per
        // second: with moveSpeed 2 at 50 fps each move is 0.04 along the direction and 0.2 down.
        movement += new Vector3(0, -0.2f, 0);
        npcCharacterController.Move(movement);
    }

    public void StopRun()
    {
        isStartMove = false;
    }

    public void HeroIdle()
    {
        heroAnimator.SetBool(isIdle, false);
    }
}
