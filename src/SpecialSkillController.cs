/*
 * A lazily created singleton that, for a hero id, scans the hero's passive skill list and sets the
 * session's IsEveryTimeFirstRelive to 0 if the relive skill id is among them. When the skill is
 * absent the flag is left unchanged, not reset.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpecialSkillController
{

    private static SpecialSkillController _instance = null;


    public static SpecialSkillController GetInstance()
    {
        if (_instance == null)
        {
            _instance = new SpecialSkillController();
        }
        return _instance;
    }
    /// <summary>
    /// 根据角色获得技能 动态创建技能
    /// </summary>
    /// <param name="heroId"></param>
    public void ChangeActiveSkill(int heroId)
    {
        HeroModel hero = ConfigContext.GetInstance().GetHeroByID(heroId);
        List<int> passiveSkillList = hero.getPassiveSkillList(); //被动技能列表
        for (int i = 0; i < passiveSkillList.Count; i++)
        {
            if (passiveSkillList[i] == GameAssetPool.ReliveSkillId)
            {
                PlayerSession.getInstance().IsEveryTimeFirstRelive = 0;
            }
        }
    }
}
