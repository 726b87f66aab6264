/*
 * Fires volleys of sub-skills. Awake builds three monster firing offsets (left, centre and right
 * at height 1.5). Release, skipped during cooldown, parses the parameter string into a map of
 * skill id to repeat count the first time it runs, then starts TriggerAcherSkill. That coroutine
 * spawns two effects per repeat, makes each the owner of the sub-skill and notifies the logic
 * layer.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Object = UnityEngine.Object;

public class RemoteAttackSkill : GameBaseSkill
{
    private Dictionary<int, float> _triggerSkillDic;//当前游戏中已触发技能的Id
    private Dictionary<int, Vector3> _skillPosDic;//三个爆炸位置
    private Transform mTransform;
    /// <summary>
    /// Overwritten per run: 0.3 s between volleys for the hero and 0.1 s for monsters.
    /// </summary>
    float spaceTime = 0.5f;
    private void Awake()
    {
        mTransform = transform;

        _skillPosDic = new Dictionary<int, Vector3>();
        var nomalPos = Vector3.zero;
        //Hero类型（随便选的怪物的xyz）
        var hPos = nomalPos + new Vector3(-1.5f, 1.5f, -1f);
        _skillPosDic.Add(0,hPos);

        var cPos = nomalPos + new Vector3(0f, 1.5f,-1f);
        _skillPosDic.Add(1,cPos);

        var dPos = nomalPos + new Vector3(1.5f, 1.5f, -1f);
        _skillPosDic.Add(2,dPos);
    }

    public override void Release()
    {
        if (coolDowning)
            return;
        if (null == _triggerSkillDic)
            _triggerSkillDic = information.ParseStringDouble(information.getParameter());
        StartCoroutine(TriggerAcherSkill());
    }

    IEnumerator TriggerAcherSkill()
    {
        if (null == information)
            yield break;
        Vector3 skillPos1, skillPos2;
        // Hero use fires both effects from the same offset.
        if (information.getOwner().tag.Equals(GameTagEnum.HERO.ToString()))//主角使用
        {
            skillPos1 = new Vector3(0, 0.5f, 0.5f);
            skillPos2 = new Vector3(0, 0.5f, 0.5f);
            spaceTime = 0.3f;
        }
        else//怪物使用
        {
            // The integer Range excludes 3, so 0–2; the default branch is unreachable. The roll
            // picks the slot left empty: 0 fires from centre and right.
            var skillId = Random.Range(0, 3);
            switch (skillId)
            {
                case 0:
                    skillPos1 = _skillPosDic[1];
                    skillPos2 = _skillPosDic[2];
                    break;
                case 1:
                    skillPos1 = _skillPosDic[0];
                    skillPos2 = _skillPosDic[2];
                    break;
                case 2:
                    skillPos1 = _skillPosDic[0];
                    skillPos2 = _skillPosDic[1];
                    break;
                default:
                    skillPos1 = _skillPosDic[0];
                    skillPos2 = _skillPosDic[1];
                    Debug.Log("error index !!!");
                    break;
            }
            spaceTime = 0.1f;
        }

        foreach (var skillVo in _triggerSkillDic)
        {
            var count = 0;
            // The float count is truncated, so 2.7 yields 2 volleys.
            while (count < (int)skillVo.Value)
            {
                var skillInfo = ConfigContext.GetInstance().GetSkillById(skillVo.Key);
                var effectId = skillInfo.getEffectList()[0];
                var effect = GameAssetPool.GetInstance().ActivateEffect(effectId, mTransform, skillPos1, Quaternion.Euler(-90f, 180, 0), 1f);
                var effect1 = GameAssetPool.GetInstance().ActivateEffect(effectId, mTransform, skillPos2, Quaternion.Euler(-90f, 180, 0), 1f);
                if (effect != null)
                {
                    // The one shared SkillModel is re-owned before each send, so each notification
                    // goes out while its owner is the matching effect.
                    skillInfo.setOwner(effect.transform);
                    NotifyUtil.SendNotifyToLogic(SkillControllerEnum.OnSkillTrigger, skillInfo);
                }
                else
                {
                    Debug.LogError("missing effect transform for acher skill");
                }
                if (effect1 != null)
                {
                    skillInfo.setOwner(effect1.transform);
                    NotifyUtil.SendNotifyToLogic(SkillControllerEnum.OnSkillTrigger, skillInfo);
                }
                else
                {
                    Debug.LogError("missing effect transform for acher skill");
                }

                yield return new WaitForSeconds(spaceTime);

                count++;
            }
            // Waits one extra frame between different sub-skills.
            yield return null;
        }
    }
}
