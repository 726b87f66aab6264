/*
 * Keeps one skill component per skill type and triggers it. The first trigger of a type adds the
 * component, named by string for that type, onto the model owner's object and caches it by type;
 * every trigger then re-enables it, passes it the model and plays its start effect. Most skills
 * are released and timed at once, while the paper airplane waits 0.7 seconds. StopSkillEffect
 * closes the effects and disables the cached component, which stays for reuse. The controller
 * registers itself on the player session in Awake.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillController : MonoBehaviour
{

    public Dictionary<SkillTypeEnum, GameBaseSkill> skillDic = new Dictionary<SkillTypeEnum, GameBaseSkill>();


    #region 技能组件的脚本名字
    /// <summary>
    /// Each string must equal a skill class name exactly, because AddComponent looks the component
    /// up by it.
    /// </summary>
    static string BossLightingSkill = "BossLightingSkill";
    static string BossThrowItems = "BossThrowItemsSkill";
    static string Cake = "CakeSkill";
    static string ClockWork = "ClockWorkSkill";
    static string DoubleGoldCoin = "DoubleGoldCoinSkill";
    static string GetGoldCoin = "GetGoldCoinSkill";
    static string Invincible = "InvincibleSkill";
    static string Magnet = "MagnetSkill";
    static string PaperAirplane = "PaperAirplaneSkill";
    static string Relive = "ReliveSkill";
    static string RemoteAttack = "RemoteAttackSkill";
    static string Shield = "ShieldSkill";
    static string ThrowStone = "ThrowStoneSkill";
    static string Wing = "WingSkill";
    static string WoNiu = "WoNiuSkill";
    static string SuperMagnet = "SuperMagnetSkill";
    #endregion

    void Awake()
    {
        PlayerSession.getInstance().skillController = this;
    }

    public void OnSkillTrigger(SkillModel skill)
    {
        AddSkill(skill);
    }

    void AddSkill(SkillModel model)
    {
        if (model == null)
        {
            return;
        }
        GameBaseSkill skill = null;
        GameObject go = model.getOwner().gameObject;
        // The cache is keyed only by type, so a later model of the same type reuses the component
        // on the first owner's object even when its owner differs.
        if (skillDic.ContainsKey(model.getSkillType()))
        {
            skill = skillDic[model.getSkillType()];
        }
        else
        {
            // The as-cast gives null when the added component is not a GameBaseSkill, and that
            // null is still stored, so later triggers of this type skip the block below.
            skill = go.AddComponent(SkillTypeToString(model.getSkillType())) as GameBaseSkill;
            skillDic.Add(model.getSkillType(), skill);
        }
        if (skill != null)
        {
            skill.enabled = true;

            skill.UpdateInformation(model);
            skill.PlayStartEffect();

            // For the paper airplane, Release and StartTime run in StartSkill after 0.7 seconds of
            // scaled time, while its start effect already plays now.
            if (model.getSkillType() == SkillTypeEnum.PaperAirplane)
            {
                StopCoroutine("StartSkill");
                StartCoroutine(StartSkill(skill));
            }
            else
            {
                skill.Release();
                skill.StartTime();
            }
        }
    }

    /// <summary>
    /// 设置 技能 释放时间
    /// 主要给纸飞机技能使用
    /// </summary>
    /// <param name="skill"></param>
    /// <returns></returns>
    IEnumerator StartSkill(GameBaseSkill skill)
    {
        yield return new WaitForSeconds(0.7f);
        skill.Release();
        skill.StartTime();
    }
    /// <summary>
    /// 把技能枚举 转成 技能组件类名
    /// </summary>
    /// <param name="skillType"></param>
    /// <returns></returns>
    string SkillTypeToString(SkillTypeEnum skillType)
    {
        switch (skillType)
        {
            case SkillTypeEnum.BossThrowItems:
                return BossThrowItems;
            case SkillTypeEnum.Cake:
                return Cake;
            case SkillTypeEnum.ClockWork:
                return ClockWork;
            case SkillTypeEnum.DoubleGoldCoin:
                return DoubleGoldCoin;
            case SkillTypeEnum.GetGoldCoin:
                return GetGoldCoin;
            case SkillTypeEnum.Invincible:
                return Invincible;
            case SkillTypeEnum.Magnet:
                return Magnet;
            case SkillTypeEnum.PaperAirplane:
                return PaperAirplane;
            case SkillTypeEnum.Relive:
                return Relive;
            case SkillTypeEnum.RemoteAttack:
                return RemoteAttack;
            case SkillTypeEnum.Shield:
                return Shield;
            case SkillTypeEnum.ThrowStone:
                return ThrowStone;
            case SkillTypeEnum.Wing:
                return Wing;
            case SkillTypeEnum.WoNiu:
                return WoNiu;
            case SkillTypeEnum.BossLighting:
                return BossLightingSkill;
            case SkillTypeEnum.SuperMagnet:
                return SuperMagnet;
            // Any type not listed maps to GetGoldCoinSkill, so an unknown type adds that
            // component.
            default:
                return GetGoldCoin;
        }
    }
    /// <summary>
    /// 关闭 技能 特效
    /// </summary>
    /// <param name="skillName">Skill name.</param>
    public void StopSkillEffect(SkillTypeEnum skillName)
    {
        // Types never triggered are ignored; the component is disabled, not removed, so the next
        // trigger reuses it.
        if (skillDic.ContainsKey(skillName))
        {
            skillDic[skillName].CloseAllEffect();
            skillDic[skillName].enabled = false;
        }
    }
}
