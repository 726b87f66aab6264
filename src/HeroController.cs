/*
 * Keeps the hero's run state: hit points, live or dead, skill status flags and whether a boss war
 * is on. InitHero sets health and speed from the chosen hero and clothes. A delayed StartRun then
 * shows the HUD and begins the countdown. Damage calls pass protection checks and can end in
 * HeroDie, which stops movement and ends the game. Skills flip the status fields through the
 * setter callbacks, and ReleaseSkill hands configured skills to the session's SkillController. A
 * boss war runs TriggerBoss, then a timed launcher spawn, then BossWarLevel2, and ends in
 * BossWarOver once Update sees the boss HP at 0.
 */
using UnityEngine;

/// <summary>
/// 主角：血量与生死、技能状态、技能释放、boss 大战。挂在 Hero 物体上，与 HeroMoveController 同一物体
/// </summary>
public class HeroController : MonoBehaviour
{
    //主角碰撞体的 tag；无敌冲刺时换成 WIDICHONGCI，只认 HERO 的障碍就不再伤害主角
    public const string HERO = "HERO";
    public const string WIDICHONGCI = "WIDICHONGCI";

    /// <summary>
    /// Checked by every damage path. Once Dead, further damage calls return early.
    /// </summary>
    public HeroLiveStatus heroLiveStatus = HeroLiveStatus.Live;
    /// <summary>
    /// Normal outside boss wars. TriggerBoss sets Boss, and both BossWarOver and InitHero set it
    /// back to Normal.
    /// </summary>
    public GameTypeEnum gameType = GameTypeEnum.Normal;

    #region 技能状态
    /// <summary>
    /// These are written by the set* callbacks below. IsProtected reads the shield, paper airplane,
    /// woNiu, invincible and wing fields.
    /// </summary>
    public SkillStatus shieldSkillStatus = SkillStatus.SkillInActive;
    public SkillStatus paperAirplaneSkillStatus = SkillStatus.SkillInActive;
    public SkillStatus woNiuStatus = SkillStatus.SkillInActive;
    public SkillStatus wingSkillStatus = SkillStatus.SkillInActive;
    public SkillStatus superMagnetSkillStatus = SkillStatus.SkillInActive;
    public SkillStatus magnetSkillStatus = SkillStatus.SkillInActive;
    public SkillStatus invincibleSkillStatus = SkillStatus.SkillInActive;
    public SkillStatus huaXiangJiSkillStatus = SkillStatus.SkillInActive;
    public bool isJumpBoard;
    #endregion

    #region 场景里挂好的节点
    public Transform heroNode;          //主角模型的父节点（转向时转它）
    public HeroInfo heroInfo;           //主角模型（动画、飞行骨骼）
    public Transform camTargetOrig;     //相机看的点
    public Transform bossLightingPoint; //boss 闪电落点
    public Transform flyStarPoint;      //收集物飞出的起点
    public XiChengQi xiChengQi;         //吸尘器（磁铁）
    public GameObject jiaSuEffect;      //加速特效
    public GameObject dianWen;          //死亡时的电纹
    #endregion

    //血量
    public int nowHp;
    /// <summary>
    /// fullHp is the hero's HP, plus one when the selected clothes have addHp 1. AddHp never raises
    /// nowHp above it.
    /// </summary>
    public int fullHp;

    //boss 大战
    public int bossId;
    public bool isNowBossLevel2;
    public int bossFullHp = 10;
    public float bossLevelOneTime = 10f;
    private BossModel bossModel;

    //开场镜头走完后开跑
    public float startRunDelay = 4f;

    private HeroMoveController heroMoveController;

    void Awake()
    {
        // Registered in Awake, so other components can reach the hero through PlayerSession from
        // their own Start onward.
        PlayerSession.getInstance().heroController = this;
    }

    void Start()
    {
        // Fetched in Start, so InitHero, HeroDie and setHuaXiangJiSkill need Start to have run
        // first.
        heroMoveController = GetComponent<HeroMoveController>();
    }

    void Update()
    {
        //二阶段 boss 血量打光，boss 大战结束
        if (gameType == GameTypeEnum.Boss && isNowBossLevel2 && PlayerSession.getInstance().BossHp <= 0)
        {
            BossWarOver();
        }
    }

    /// <summary>
    /// 地图块铺好后调用：按所选英雄和服装定血量、速度，放开场镜头
    /// </summary>
    public void InitHero()
    {
        HeroModel hero = PlayerSession.getInstance().GetHeroModelById(PlayerSession.getInstance().selectHeroId);
        fullHp = hero.HP;
        ClothesModel clothes = PlayerSession.getInstance().GetClothesModelById(hero.NowSelectClothesId);
        // For example, hero HP 3 with clothes whose getAddHp is 1 gives fullHp 4. A missing
        // clothes entry keeps it at 3.
        if (clothes != null && clothes.getAddHp() == 1)
        {
            fullHp++;
        }
        nowHp = fullHp;
        heroLiveStatus = HeroLiveStatus.Live;
        gameType = GameTypeEnum.Normal;
        heroMoveController.setMoveSpeed(hero.Speed);
        GamePlayPanelController.getInstance().UpdateHP();
        CameraController.Instance.InitCameraPos(heroNode, camTargetOrig);
        Invoke("StartRun", startRunDelay);
    }

    void StartRun()
    {
        CameraController.Instance.smoothScript.SetDamping();
        GamePlayPanelController.getInstance().ShowGamePlayPanel();
        // A nonzero NowRiskLevelId marks a challenge level, which gets its own UI setup and start
        // flag.
        if (RiskLevelController.GetInstance().NowRiskLevelId != 0)
        {
            RiskLevelDataController.GetInstance().InitUI();
            RiskLevelController.GetInstance().isStart = true;
        }
        GamePlay.main.StartCountDown();
        GamePlay.main.PlayHeroRun();
    }

    /// <summary>
    /// 按技能 id 取配置，主角做主人，交给 SkillController
    /// </summary>
    public void ReleaseSkill(int skillId)
    {
        SkillModel model = ConfigContext.GetInstance().GetSkillById(skillId);
        // Unknown skill ids are ignored with no message.
        if (model == null)
        {
            return;
        }
        // Owner and effect parent are both set to heroNode before the model goes to
        // SkillController.
        model.setOwner(heroNode);
        model.setEffectParent(heroNode);
        PlayerSession.getInstance().skillController.OnSkillTrigger(model);
    }

    #region 血量与生死

    //护盾、纸飞机、蜗牛、无敌、翅膀时不受伤
    bool IsProtected()
    {
        // Any one of these five active statuses blocks OnHeroWithHurt. Magnet, super magnet and
        // glider give no protection.
        return shieldSkillStatus == SkillStatus.SkillActive || paperAirplaneSkillStatus == SkillStatus.SkillActive
            || woNiuStatus == SkillStatus.SkillActive || invincibleSkillStatus == SkillStatus.SkillActive
            || wingSkillStatus == SkillStatus.SkillActive;
    }

    public void OnHeroWithHurt(int hurt)
    {
        // A dead or protected hero takes no damage and triggers no chase.
        if (heroLiveStatus == HeroLiveStatus.Dead || IsProtected())
        {
            return;
        }
        nowHp -= hurt;
        // For example, nowHp 1 hit for 2 gives -1: PlayImpactBackAnimation runs, and HeroDie
        // clamps hp to 0.
        if (nowHp <= 0)
        {
            heroInfo.PlayImpactBackAnimation();
            HeroDie();
            return;
        }
        GamePlayPanelController.getInstance().UpdateHP();
        // A hit the hero survives updates the hearts, calls heroInfo.ColliderObject and, when an
        // HTLController exists, calls HarryCatch.
        heroInfo.ColliderObject();
        //灰太狼追上来
        if (HTLController.main != null)
        {
            HTLController.main.HarryCatch();
        }
    }

    //掉下去等：不管技能，直接扣血
    public void OnHeroMustWithHurt(int hurt)
    {
        if (heroLiveStatus == HeroLiveStatus.Dead)
        {
            return;
        }
        // Ignores all protection. Only the dead check stops it.
        nowHp -= hurt;
        if (nowHp <= 0)
        {
            heroInfo.PlayImpactFallDieAnimation();
            HeroDie();
        }
        else
        {
            GamePlayPanelController.getInstance().UpdateHP();
        }
    }

    //撞墙必死
    public void OnHeroMustDeadWithWall()
    {
        // Kills at any HP and ignores protection. Only an already dead hero is skipped.
        if (heroLiveStatus == HeroLiveStatus.Dead)
        {
            return;
        }
        heroInfo.PlayImpactForwardAnimation();
        HeroDie();
    }

    /// <summary>
    /// 死亡：停下，灰太狼来抓（无尽模式），随后弹出复活或结算
    /// </summary>
    void HeroDie()
    {
        // Setting Dead first makes later damage calls return early while the game-over sequence
        // runs.
        heroLiveStatus = HeroLiveStatus.Dead;
        nowHp = 0;
        GamePlayPanelController.getInstance().UpdateHP();
        heroMoveController.OnHeroDie();
        if (dianWen != null)
        {
            dianWen.SetActive(true);
        }
        PlayerSession.getInstance().IsCanUseItem = false;
        GamePlay.main.GameOver();
        // With an HTLController, its run reset follows. Without one, displayPanel is invoked on
        // HeroMoveController after 2.5 s.
        if (HTLController.main != null)
        {
            HTLController.main.ResetHTLRun();
        }
        else
        {
            heroMoveController.Invoke("displayPanel", 2.5f);
        }
    }

    public void AddHp()
    {
        // Adds one, capped at fullHp: 3 of 3 stays 3, and 2 of 3 becomes 3.
        nowHp = nowHp + 1 > fullHp ? fullHp : nowHp + 1;
        GamePlayPanelController.getInstance().UpdateHP();
    }

    public void FullHp()
    {
        nowHp = fullHp;
        GamePlayPanelController.getInstance().UpdateHP();
    }

    public void HideDianWen()
    {
        if (dianWen != null)
        {
            dianWen.SetActive(false);
        }
    }

    public void PlayVictoryAnimation()
    {
        heroInfo.PlayVictoryAnimation();
    }

    //开场护盾
    public void ShowKaiChangHuDun()
    {
        ReleaseSkill(GameAssetPool.ShieldSkillId);
    }

    public Transform getFlyStarPoint()
    {
        return flyStarPoint;
    }

    #endregion

    #region 技能回调

    SkillStatus ToStatus(bool active)
    {
        return active ? SkillStatus.SkillActive : SkillStatus.SkillInActive;
    }

    public void setShieldSkill(bool active)
    {
        shieldSkillStatus = ToStatus(active);
    }

    public void setMagnetSkill(bool active)
    {
        magnetSkillStatus = ToStatus(active);
    }

    public void setSuperMagnetSkill(bool active)
    {
        superMagnetSkillStatus = ToStatus(active);
    }

    public void setXiChengQi(bool active)
    {
        if (xiChengQi != null)
        {
            xiChengQi.setXiChengQiActive(active);
        }
    }

    public void setInvincibleSkill(bool active)
    {
        invincibleSkillStatus = ToStatus(active);
        // Status and tag change together, so turning invincibility off restores the HERO tag.
        // Coins still collect under either tag, because GoldCoinRoot checks both.
        gameObject.tag = active ? WIDICHONGCI : HERO;
    }

    public void setPaperAirplaneSkill(bool active)
    {
        paperAirplaneSkillStatus = ToStatus(active);
    }

    public void ChangeHeroPaperAirplaneCollider(bool active)
    {
        heroInfo.ChangeAriPlaneCollider(active);
    }

    public void setWoNiuStatus(bool active)
    {
        woNiuStatus = ToStatus(active);
    }

    public void setWingSkill(bool active)
    {
        wingSkillStatus = ToStatus(active);
    }

    public void setJumpBoard(bool active)
    {
        isJumpBoard = active;
    }

    //滑翔机带着主角走，自己的移动先停下
    public void setHuaXiangJiSkill(bool active)
    {
        huaXiangJiSkillStatus = ToStatus(active);
        // The hero's own movement is stopped while this is active and reset when it turns off.
        if (active)
        {
            heroMoveController.StopMove();
        }
        else
        {
            heroMoveController.ResetMove();
        }
    }

    public void playJiaSuEffect(bool active)
    {
        if (jiaSuEffect != null)
        {
            jiaSuEffect.SetActive(active);
        }
    }

    //骑上蜗牛
    public void StartZaiJuSkill(float lifeTime)
    {
        // Builds the woNiu mount from the configured woNiu item under heroNode, lasting lifeTime
        // seconds.
        ItemModel item = ConfigContext.GetInstance().GetItemById(GameAssetPool.WoNiuItemId);
        PlayerSession.getInstance().itemController.CreateWoNiu(item, heroNode, lifeTime);
    }

    public void StopZaiJuSkill()
    {
        // Destroys the mount by its skill id, which is a different id from the item id used to
        // create it.
        PlayerSession.getInstance().itemController.DestroyZaiJu(GameAssetPool.WoNiuSkillId);
    }

    #endregion

    #region boss 大战

    public void setBossModel(BossModel model)
    {
        bossModel = model;
    }

    /// <summary>
    /// 进入 boss 大战：boss 开始扔东西，一阶段过后路上出现发射器，吃到进入二阶段
    /// </summary>
    public void TriggerBoss(Vector3 position)
    {
        // Re-entry during a war is ignored, so a second trigger cannot reset boss HP or restart
        // the launcher timer.
        if (gameType == GameTypeEnum.Boss)
        {
            return;
        }
        gameType = GameTypeEnum.Boss;
        isNowBossLevel2 = false;
        PlayerSession.getInstance().BossHp = bossFullHp;
        GamePlayPanelController.getInstance().ShowBossHpOrNot(true);
        ReleaseSkill(GameAssetPool.BossThrowItemId);
        // The launcher spawn is timed, and BossWarOver cancels it if the war ends first.
        Invoke("ShowFaSheQi", bossLevelOneTime);
    }

    void ShowFaSheQi()
    {
        // Guards a late Invoke, so nothing spawns if the war is no longer on.
        if (gameType == GameTypeEnum.Boss)
        {
            PlayerSession.getInstance().itemController.CreateBossWarFaSheQiItems(transform.position);
        }
    }

    public void BossWarLevel2()
    {
        // The stage-two flag lets Update end the war when BossHp reaches 0. The lightning skill is
        // released here.
        isNowBossLevel2 = true;
        ReleaseSkill(GameAssetPool.BossLightingId);
    }

    void BossWarOver()
    {
        // Boss items are cleared before gameType goes back to Normal, because DistroyBossItem acts
        // only during a boss war.
        DistroyBossItem();
        gameType = GameTypeEnum.Normal;
        isNowBossLevel2 = false;
        CancelInvoke("ShowFaSheQi");
        GamePlayPanelController.getInstance().ShowBossHpOrNot(false);
        if (BossOverAnimation.GetInstance() != null)
        {
            BossOverAnimation.GetInstance().PlayerBossOverAnimation();
        }
        PlayerSession.getInstance().mapController.ChangeBossWarType(BossWarEnum.Default);
        //挑战关的 boss 关：打败就算过关
        if (RiskLevelController.GetInstance().NowRiskLevelId != 0 && RiskLevelController.GetInstance().nowRiskLevelType == RiskLevelType.BossWar)
        {
            RiskLevelController.GetInstance().isStart = false;
            RiskLevelDataController.GetInstance().Invoke("RisklevelOver", 1.5f);
        }
        else
        {
            PlayerSession.getInstance().itemController.CreateBossPrizeItems(transform.position);
            PlayerSession.getInstance().mapController.DeleteBossPrize();
        }
    }

    //清掉 boss 扔出的东西（boss 大战中才有）
    public void DistroyBossItem()
    {
        if (gameType != GameTypeEnum.Boss)
        {
            return;
        }
        PlayerSession.getInstance().itemController.DestroyItemsByBossId(bossId);
    }

    #endregion
}
