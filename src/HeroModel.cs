/*
 * Holds one hero's configuration and upgrade state: plain values filled in by a loader, plus raw
 * strings that getters turn into ids when called. Audio and voice strings are ';'-separated id
 * lists, and each getter returns one entry at random. Passive skills and clothes use ',' lists
 * that are parsed into integer lists. Skill upgrades go through SetSkillLvAndTimeByType, which
 * stores a level together with a factor from the skill-rate config, and getSkillLvBySkillType
 * reads the level back by the same enum. Parsing happens on each call, not when a string is set,
 * so a malformed entry throws from the getter.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroModel {

    private int id;
    private string name;
	private int level;
	private string assetPath;
	private string showName;
	private int hp;
    /// <summary>
    /// Holds comma-separated skill ids, which are read back through getPassiveSkillList.
    /// </summary>
    private string passiveSkill; //被动技能

    private string passiveSkills1; //升级技能

    private string passiveSkills2;         //升级技能

    
    private int initSpeed;//初始速度

    /// <summary>
    /// These four factors start at 1, the same value SetSkillLvAndTimeByType stores for a level
    /// whose rate is 0.
    /// </summary>
    private float magentTime = 1;//升级技能 磁铁时间
    private float shieldTime = 1;//升级技能 护盾时间
    private float paperAirPlaneTime = 1;//升级技能 超级冲刺时间
	private float scoreAddition = 1; //升级技能 分数加多
	private HeroUnlockEnum unLockType;
    private HeroType heroType;
    private string unLockCost;

    private int unLockSMSId;
    private string showPrice;

    private int order; //sort


    private int isUnLock;
    

    //声音配置
    private string audioIdStr;

    /// <summary>
    /// Like audioIdStr, these hold ';'-separated audio ids; getRandomAudioId2 and getRandomAudioId3
    /// pick from them.
    /// </summary>
    private string audioIdStr2;
    private string audioIdStr3;
    private string skillDesc;

    //boss的语音
    private string bossStartVoiceId;
    //调试状态下点击角色播放的语音id
    private string hiAudioIdStr;
    //调试状态下角色跳的时候跳的语音id
    private string jumpAudioIdStr;

	private int magentLv; //磁铁等级
    private int shieldLv; //护盾等级
    private int paperAirPlaneLv;//超级冲刺等级
    private int scoreAdditionLv;   //额外分数等级

	//多服装
	private int nowSelectClothesId;   //当前选中服装Id
	/// <summary>
	/// The list is created once and setClothesList only clears and refills it, so the reference
	/// returned by getClothesList stays the same list across reloads.
	/// </summary>
	private List<int> clothesList = new List<int>();  //所有服装

	public int Id{
		get{return id;}
		set{id = value;}
	}
	
	public string Name{
		get{return name;}
		set{name = value;}
	}
	
	public int Level{
		get{return level;}
		set{level = value;}
	}

	public int IsUnLock{
		get{return isUnLock;}
		set{isUnLock = value;}
	}

	public int HP
	{
		get{return hp;}
		set{hp = value;}
	}

	public int Speed{
		get{return initSpeed;}
		set{initSpeed = value;}
	}

	public float MagentTime{
		get{return magentTime;}
		set{magentTime = value;}
	}

	public float ShieldTime{
		get{return shieldTime;}
		set{shieldTime = value;}
	}

	public float PaperAirPlaneTime{
		get{return paperAirPlaneTime;}
		set{paperAirPlaneTime = value;}
	}

	public float ScoreAddition{
		get{return scoreAddition;}
		set{scoreAddition = value;}
	}

	public int MagentLv{
		get{return magentLv;}
		set{magentLv = value;}
	}

	public int ShieldLv{
		get{return shieldLv;}
		set{shieldLv = value;}
	}

	public int PaperAirPlaneLv{
		get{return paperAirPlaneLv;}
		set{paperAirPlaneLv = value;}
	}

	public int ScoreAdditionLv{
		get{return scoreAdditionLv;}
		set{scoreAdditionLv = value;}
	}

	public int NowSelectClothesId{
		get{return nowSelectClothesId;}
		set{nowSelectClothesId = value;}
	}

	/// <summary>
	/// Returns 0 after a log line when no voice string was set; otherwise it returns one id from
	/// the ';' list, as traced below.
	/// </summary>
	public int getBossStartVoiceId()
    {
        if (bossStartVoiceId == null)
        {
            Debug.Log("error hero bossStartVoiceId in Heor_Config");
            return 0;
        }
        // IndexOf returns -1 when there is no ';' and 0 when the string starts with one; both
        // cases parse the whole string as one id, so "305" gives 305.
        if (bossStartVoiceId.IndexOf(';') <= 0)
        {
            return int.Parse(bossStartVoiceId);
        }
        string[] strArray = bossStartVoiceId.Split(';');
        // The int overload of Random.Range excludes its upper bound, so for "11;12;13" the index
        // is 0, 1 or 2 with equal chance. An empty entry, such as one left by a trailing ';',
        // makes int.Parse throw a FormatException.
        int index = UnityEngine.Random.Range(0, strArray.Length);
        return int.Parse(strArray[index]);
    }

    public void setBossStartVoiceId(string bossVoiceId)
    {
        bossStartVoiceId = bossVoiceId;
    }

	public string getSkillDesc(){
		return skillDesc;
	}
	public void setSkillDesc(string skillDesc){
		this.skillDesc = skillDesc;
	}

    public string getAudioStr()
    {
        return audioIdStr;
    }

    public void setAudioStr(string audioStr)
    {
        this.audioIdStr = audioStr;
    }

    /// <summary>
    /// Uses the same selection as getBossStartVoiceId: 0 and a log line when unset, the whole
    /// string when it holds no list, and otherwise a random entry.
    /// </summary>
    public int getRandomAudioId()
    {
        if (audioIdStr == null)
        {
			Debug.Log("error hero audio in Heor_Config");
            return 0;
        }
        if (audioIdStr.IndexOf(';') <= 0)
        {
            return int.Parse(audioIdStr);
        }
        string[] strArray = audioIdStr.Split(';');
        int index = UnityEngine.Random.Range(0, strArray.Length);
        return int.Parse(strArray[index]);
    }

    public void setAudioStr2(string audioStr)
    {
        this.audioIdStr2 = audioStr;
    }

    /// <summary>
    /// Same selection rules as getRandomAudioId, applied to audioIdStr2.
    /// </summary>
    public int getRandomAudioId2()
    {
        if (audioIdStr2 == null)
        {
            Debug.Log("error hero audio2 in Heor_Config");
            return 0;
        }
        if (audioIdStr2.IndexOf(';') <= 0)
        {
            return int.Parse(audioIdStr2);
        }
        string[] strArray = audioIdStr2.Split(';');
        int index = UnityEngine.Random.Range(0, strArray.Length);
        return int.Parse(strArray[index]);
    }

    public void setAudioStr3(string audioStr)
    {
        this.audioIdStr3 = audioStr;
    }

    /// <summary>
    /// Same selection rules as getRandomAudioId, applied to audioIdStr3.
    /// </summary>
    public int getRandomAudioId3()
    {
        if (audioIdStr3 == null)
        {
            Debug.Log("error hero audio3 in Heor_Config");
            return 0;
        }
        if (audioIdStr3.IndexOf(';') <= 0)
        {
            return int.Parse(audioIdStr3);
        }
        string[] strArray = audioIdStr3.Split(';');
        int index = UnityEngine.Random.Range(0, strArray.Length);
        return int.Parse(strArray[index]);
    }

    public string getAssetPath()
    {
        return assetPath;
    }

    public void setAssetPath(string assetPath)
    {
        this.assetPath = assetPath;
    }

    public string getShowName()
    {
        return showName;
    }

    public void setShowName(string showName)
    {
        this.showName = showName;
    }

    /// <summary>
    /// Returns null, not an empty list, when no skill string was set, so callers must check before
    /// iterating. Otherwise it builds a new list on each call from the comma-separated ids and
    /// drops every 0. For example, "0" yields an empty list and "7,0,9" yields [7, 9]; duplicates
    /// are kept.
    /// </summary>
    public List<int> getPassiveSkillList()
    {
        if (passiveSkill == null)
        {
            Debug.Log("passiveSkill Is Null");
            return null;
        }
        List<int> skillList = new List<int>();
        if (passiveSkill.IndexOf(',') <= 0)
        {            
            int skillId = int.Parse(passiveSkill);
            if (skillId != 0)
            {
                skillList.Add(int.Parse(passiveSkill));
            }
            return skillList;
        }
        string[] skillArr = passiveSkill.Split(',');
        for (int i = 0; i < skillArr.Length; i++)
        {
            int skillId = int.Parse(skillArr[i]);
            if(skillId != 0){
			    skillList.Add(int.Parse(skillArr[i]));
            }
        }
        return skillList;
    }

    /// <summary>
    /// The string is stored as given and is parsed only when getPassiveSkillList runs.
    /// </summary>
    public void setPassiveSkill(string active)
    {
        this.passiveSkill = active;
    }

    public string getPassiveSkills1()
    {
        return passiveSkills1;
    }

    public void setPassiveSkills1(string passiveSkills1)
    {
        this.passiveSkills1 = passiveSkills1;
    }

    public string getPassiveSkills2()
    {
        return passiveSkills2;
    }

    public void setPassiveSkills2(string passiveSkills2)
    {
        this.passiveSkills2 = passiveSkills2;
    }

    public HeroUnlockEnum getUnLockType()
    {
        return unLockType;
    }

    public void setUnLockType(HeroUnlockEnum unLockType)
    {
        this.unLockType = unLockType;
    }

    public string getUnLockCost()
    {
        return unLockCost;
    }

    public void setUnLockCost(string unLockCost)
    {
        this.unLockCost = unLockCost;
    }

    public int getUnLockSMSId()
    {
        return unLockSMSId;
    }

    public void setUnLockSMSId(int unLockSMSId)
    {
        this.unLockSMSId = unLockSMSId;
    }

    public string getShowPrice()
    {
        return showPrice;
    }

    public void setShowPrice(string showPrice)
    {
        this.showPrice = showPrice;
    }

    public int getOrder()
    {
        return order;
    }

    public void setOrder(int order)
    {
        this.order = order;
    }

    public void setHeroType(HeroType heroType)
    {
        this.heroType = heroType;
    }

    public HeroType GetHeroType()
    {
        return heroType;
    }


    //调试状态下点击角色播放的声音
    public void setHiAudioId(string hiAudioIdStr)
    {
        this.hiAudioIdStr = hiAudioIdStr;
    }
    /// <summary>
    /// Same selection rules as getRandomAudioId, applied to hiAudioIdStr.
    /// </summary>
    public int getHiAudioId()
    {
        if (hiAudioIdStr == null)
        {
            Debug.Log("error hero hiAudio in Heor_Config");
            return 0;
        }
        if (hiAudioIdStr.IndexOf(';') <= 0)
        {
            return int.Parse(hiAudioIdStr);
        }
        string[] strArray = hiAudioIdStr.Split(';');
        int index = UnityEngine.Random.Range(0, strArray.Length);
        return int.Parse(strArray[index]);
    }
    //调试状态下角色跳的时候跳的语音	
    public void setJumpAudioId(string jumpAudioIdStr)
    {
        this.jumpAudioIdStr = jumpAudioIdStr;
    }
    /// <summary>
    /// Same selection rules as getRandomAudioId, applied to jumpAudioIdStr.
    /// </summary>
    public int getJumpAudioId()
    {
        if (jumpAudioIdStr == null)
        {
            Debug.Log("error hero jumpAudio in Heor_Config");
            return 0;
        }
        if (jumpAudioIdStr.IndexOf(';') <= 0)
        {
            return int.Parse(jumpAudioIdStr);
        }
        string[] strArray = jumpAudioIdStr.Split(';');
        int index = UnityEngine.Random.Range(0, strArray.Length);
        return int.Parse(strArray[index]);
    }

    //根据技能类型获取等级
    public int getSkillLvBySkillType(SkillPriceType type)
    {
        switch (type)
        {
			case SkillPriceType.Menget://磁铁
                return magentLv;
			case SkillPriceType.Shield: // 护盾
                return shieldLv;
			case SkillPriceType.WuDiChongCi://超级冲刺技能
                return paperAirPlaneLv;
			case SkillPriceType.ScoreAddition://额外分数
                return scoreAdditionLv;
            default:
                Debug.Log("error SkillPriceType = " + type);
                return -1;
        }
    }
    //根据技能类型设置等级和time
    public void SetSkillLvAndTimeByType(int lv, SkillPriceType type)
    {
        // If GetSkillRateModelByLv yields null, the getRate call throws here, before any field is
        // changed.
        SkillRateModel skillRateModel = ConfigContext.GetInstance().GetSkillRateModelByLv(lv);
        float time = 1 + skillRateModel.getRate();
        switch (type)
        {
			case SkillPriceType.Menget:
                magentLv = lv;
                magentTime = time;
                break;
			case SkillPriceType.Shield:
                shieldLv = lv;
                shieldTime = time;
                break;
			case SkillPriceType.WuDiChongCi:
                paperAirPlaneLv = lv;
                paperAirPlaneTime = time;
                break;
			case SkillPriceType.ScoreAddition:
				scoreAdditionLv = lv;
				scoreAddition = time;
				break;
        }
    }

    /// <summary>
    /// Replaces the list contents with the comma-separated ids, so "2001,2002" gives [2001, 2002];
    /// duplicates and zeros are kept. A null string throws at IndexOf after the list has already
    /// been cleared, and an empty string fails in int.Parse, which also leaves the list empty.
    /// </summary>
    public void setClothesList(string clothesStr) //增加服装
    {
        clothesList.Clear();
        if (clothesStr.IndexOf(',') <= 0)
        {
            clothesList.Add(int.Parse(clothesStr));
        }
        else
        {
            string[] clothesStrArray = clothesStr.Split(',');
            for (int i = 0; i < clothesStrArray.Length; i++)
            {
                clothesList.Add(int.Parse(clothesStrArray[i]));
            }
        }
    }
    /// <summary>
    /// Returns the live list, not a copy: edits made by a caller change this hero's clothes, and a
    /// later setClothesList call replaces what the caller sees.
    /// </summary>
    public List<int> getClothesList() //增加服装
    {
        return clothesList;
    }

    /// <summary>
    /// REMOTE heroes are the playable ones; MainMenuPanel counts them as type 0.
    /// </summary>
    public enum HeroType
    {
        REMOTE,
    }
}
