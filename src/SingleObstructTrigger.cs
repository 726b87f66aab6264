/*
 * This spawned obstacle reacts to the hero or to a WIDICHONGCI-tagged collider. A ZhongDian
 * obstacle ends the run through a victory sequence. Any other type goes to DoSth, which on the
 * first valid hit plays a sound, hides coins and effects, may add score and hurt the hero. For
 * Static or BianFu types it also starts a knock-away animation that Update runs while isCollider
 * is set. MyOnEnableAction and OnDisable reset the flags, coins, effects and child transforms so
 * the pooled object can be reused.
 */
using System.Collections.Generic;
using UnityEngine;

public class SingleObstructTrigger : ItemSpawn
{

    /// <summary>
    /// Set by DoSth for Static and BianFu to drive the knock-away in Update; cleared when time
    /// drops below zero or on disable.
    /// </summary>
    private bool isCollider = false;
    /// <summary>
    /// Knock-away countdown: it starts at 28 and loses 0.1 per frame, so it lasts roughly 280
    /// frames whatever the frame rate.
    /// </summary>
    private float time;
    /// <summary>
    /// Direction the flying object turns to face; during a Static knock-away positon_ is added to
    /// it every frame, bending the look direction downward.
    /// </summary>
    Vector3 pos;
    /// <summary>
    /// Spin rate for the child; DoSth sets (90,0,0), which the factor of 15 in Update turns into
    /// 1350 degrees per second about x.
    /// </summary>
    Vector3 rot;

    private GameObject goChild;
    private Vector3 goTrans;
    private Vector3 goChildTrans;
    private Quaternion goQua;
    private Quaternion goChildQua;
    private Transform goChildTransform;
    /// <summary>
    /// Assigned in Start only for BianFu, from the grandchildren, and the last one visited wins.
    /// </summary>
    private GameObject goChildChild;

    Transform _transform;

    public ObstructType obstructType = ObstructType.Static;

    /// <summary>
    /// Added to pos every frame of a Static knock-away; after 10 frames pos.y has dropped by 8, for
    /// example from 30 to 22.
    /// </summary>
    Vector3 positon_ = new Vector3(0f, -0.8f, 0f);
    /// <summary>
    /// Optional companion spawn, hidden via setMyActive(false) when this obstacle is hit.
    /// </summary>
    public ItemSpawn statue;
    /// <summary>
    /// Selects the OnDisable reset. True also resets goChildChild and uses world rotation, which
    /// requires goChildChild to have been assigned in Start, and Start does that only for BianFu.
    /// </summary>
    public bool isLuoBoBinQiLin = false;
    public bool isHurt = true;

    public bool isAddScore = false;
    public int addScore = 0;

    public AudioTypeEnum audioType = AudioTypeEnum.Box;
    public ObstructPassType passType = ObstructPassType.Normal;
    
    public List<Transform> coinList = new List<Transform>();
    public List<GameObject> yanChengTeXiaoList = new List<GameObject>();

    /// <summary>
    /// Latch so that DoSth acts once per enable; MyOnEnableAction reopens it.
    /// </summary>
    private bool isBoxCollider = false;

    public GameObject vectoryEffect;
    // Use this for initialization
    void Start()
    {
        // Caches the transform for Update. goChild ends up as the last child because each pass of
        // the loop overwrites it.
        _transform = transform;
        foreach (Transform child in transform)
        {
            goChild = child.gameObject;
            if (obstructType == ObstructType.BianFu)
            {
                foreach (Transform childchild in child)
                {
                    goChildChild = childchild.gameObject;
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Runs only during a knock-away. Static moves the whole object 50 units per second along
        // its own forward and re-aims it at the drifting pos. BianFu moves and aims only goChild
        // and spins goChildChild.
        if (isCollider)
        {
            // The decrement is per frame, not scaled by Time.deltaTime.
            time -= 0.1f;
            if (obstructType == ObstructType.Static)
            {
                _transform.Translate(Vector3.forward * 50 * Time.deltaTime);
                pos += positon_;
                Quaternion qua = Quaternion.LookRotation(pos);
                _transform.rotation = qua;
                goChild.transform.Rotate(rot * 15 * Time.deltaTime);
            }
            if (obstructType == ObstructType.BianFu)
            {
                goChild.transform.Translate(Vector3.forward * 50 * Time.deltaTime);
                Quaternion qua = Quaternion.LookRotation(pos);
                goChild.transform.rotation = qua;
                goChildChild.transform.Rotate(rot * 15 * Time.deltaTime);
            }
            if (time < 0f)
            {
                isCollider = false;
            }
        }
    }

    void OnDisable()
    {
        // Undoes the child offsets left by a knock-away; the obstacle's own transform is not reset
        // here.
        isCollider = false;
        if (isLuoBoBinQiLin)
        {
            goChild.transform.localPosition = Vector3.zero;
            goChild.transform.rotation = Quaternion.identity;
            goChildChild.transform.localPosition = Vector3.zero;
            goChildChild.transform.rotation = Quaternion.identity;
        }
        else
        {
            goChild.transform.localPosition = Vector3.zero;
            goChild.transform.localRotation = Quaternion.identity;
        }
    }



    /// <summary>
    /// Pool enable hook: reopens the DoSth latch and shows the coins and effects that a previous
    /// hit hid.
    /// </summary>
    public override void MyOnEnableAction()
    {
        base.MyOnEnableAction();
        
        isCollider = false;
        isBoxCollider = false;
        if (coinList.Count > 0)
        {
            for (int i = 0; i < coinList.Count; i++)
            {
                coinList[i].gameObject.SetActive(true);
            }
        }
        if (yanChengTeXiaoList.Count > 0)
        {
            for (int i = 0; i < yanChengTeXiaoList.Count; i++)
            {
                yanChengTeXiaoList[i].SetActive(true);
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {

        // Both tags take identical paths; a collider carrying neither tag is ignored.
        if (other.CompareTag(HeroController.HERO))
        {
            if (obstructType == ObstructType.ZhongDian)
            {
                PlayerSession.getInstance().heroMoveController.setMoveSpeed(4);
                Victory();
            }
            else
            {
                DoSth();
            }
        }
        if (other.CompareTag(HeroController.WIDICHONGCI))
        {
            if (obstructType == ObstructType.ZhongDian)
            {
                PlayerSession.getInstance().heroMoveController.setMoveSpeed(4);
                Victory();
            }
            else
            {
                DoSth();
            }
        }
    }

    /// <summary>
    /// Plays an airborne or a grounded victory animation, then finishes the run. In ChengYuShouJi,
    /// when GetChengYuCollectionStatue is false, the activity ends after 0.2 s with no effect or
    /// panel. Otherwise, and in any other activity, it shows vectoryEffect, plays UI audio, shows
    /// the success panel, moves the camera to the hero and ends the activity after 5 s. IsVictory
    /// is set on every branch.
    /// </summary>
    void Victory()
    {
        
        if (!PlayerSession.getInstance().heroMoveController.heroCharacterController.isGrounded)
        {
            PlayerSession.getInstance().heroMoveController.playImpactOfftheGroundForVictory();
        }
        else
        {
            PlayerSession.getInstance().heroController.PlayVictoryAnimation();
        }
        if (ActivityController.GetInstance().type == ActivityTypeEnum.ChengYuShouJi)
        {
            if(!PlayerSession.getInstance().GetChengYuCollectionStatue())
            {
                // Invoke finds the method by its name string, so renaming InvokeVictory breaks
                // these calls.
                Invoke("InvokeVictory", 0.2f);
                PlayerSession.getInstance().IsVictory = true;
            }
            else
            {
                vectoryEffect.gameObject.SetActive(true);
                MusicManager.GetInstance().PlayUIAudio(14046);
                PopViewGamePlayControl.getInstance().ShowTiaoZhanChengGong(true);
                CameraController.Instance.MoveCameraForDisplayHero();
                PlayerSession.getInstance().IsVictory = true;
                Invoke("InvokeVictory", 5f);
            }
            
        }
        else
        {
            vectoryEffect.gameObject.SetActive(true);
            MusicManager.GetInstance().PlayUIAudio(14046);
            PopViewGamePlayControl.getInstance().ShowTiaoZhanChengGong(true);
            CameraController.Instance.MoveCameraForDisplayHero();
            PlayerSession.getInstance().IsVictory = true;
            Invoke("InvokeVictory", 5f);
        }
    }

    void InvokeVictory()
    {
        ActivityController.GetInstance().EndActivity();
    }

    public override void DoSth()
    {
        // Acts only on the first hit since the last enable.
        if (!isBoxCollider)
        {
            // A Down-type obstacle is skipped while the hero status is DOWN, so a ducking hero
            // passes it; any other pass type reacts regardless of status.
            if (passType != ObstructPassType.Down || (passType == ObstructPassType.Down && GamePlay.main.getHeroStarus() != HeroStatus.DOWN))
            {
                isBoxCollider = true;
                PlayObstructsVoice();
                if (yanChengTeXiaoList.Count > 0)
                {
                    for (int i = 0; i < yanChengTeXiaoList.Count; i++)
                    {
                        yanChengTeXiaoList[i].SetActive(false);
                    }
                }
                // Score is added only outside activities (NowActivityId 0) and when isAddScore is
                // set. The floating score display is also skipped on Low performance.
                if (PlayerSession.getInstance().NowActivityId == 0&&isAddScore)
                {
                    PlayerSession.getInstance().setBiaoXianFen(addScore);
                    if (GamePlay.main.gamePerformance != GamePerformanceEnum.Low)
                    {
                        GamePlayPanelController.getInstance().ShowGoldScore(addScore);
                    }
                }
                if (coinList.Count > 0)
                {
                    for (int i = 0; i < coinList.Count; i++)
                    {
                        coinList[i].gameObject.SetActive(false);
                    }
                }
                // isHurt defaults to true, so an obstacle hurts the hero by one unless it is
                // configured otherwise.
                if (isHurt)
                {
                    PlayerSession.getInstance().heroController.OnHeroWithHurt(1);
                }
                if (statue != null)
                {
                    statue.setMyActive(false);
                }
                if (obstructType == ObstructType.Static)
                {
                    isCollider = true;
                    time = 28f;
                    rot = new Vector3(90f, 0f, 0f);
                    // The target is chosen by which side of the road the obstacle sits on.
                    // Example: localPosition.x = -3 picks an integer x from -10 to -6, because
                    // integer Random.Range excludes its max, giving for instance (-8,30,60). An x
                    // within ±1 picks a value from -2 to 1.
                    if (transform.localPosition.x < -1f)
                    {
                        pos = new Vector3(UnityEngine.Random.Range(-10, -5), 30, 60);
                    }
                    else if (transform.localPosition.x > 1f)
                    {
                        pos = new Vector3(UnityEngine.Random.Range(5, 10), 30, 60);
                    }
                    else
                    {
                        pos = new Vector3(UnityEngine.Random.Range(-2, 2), 30, 60);
                    }
                }
                if (obstructType == ObstructType.BianFu)
                {
                    isCollider = true;
                    time = 28f;
                    rot = new Vector3(90f, 0f, 0f);
                    if (transform.localPosition.x < -1f)
                    {
                        pos = new Vector3(UnityEngine.Random.Range(-10, -5), 30, 60);
                    }
                    else if (transform.localPosition.x > 1f)
                    {
                        pos = new Vector3(UnityEngine.Random.Range(5, 10), 30, 60);
                    }
                    else
                    {
                        pos = new Vector3(UnityEngine.Random.Range(-2, 2), 30, 60);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Plays the clip whose id is the integer value of audioType, and only when the player's
    /// IsPlayVoice setting equals 1.
    /// </summary>
    private void PlayObstructsVoice()
    {
        if (PlayerSession.getInstance().PlayerInfo.IsPlayVoice == 1)
        {
            int voice = (int)audioType;
            AudioClip clip = GameAssetPool.GetInstance().GetAudioClip(voice);
            MusicManager.GetInstance().PlayAudio(clip);
        }
    }

}
