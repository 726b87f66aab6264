/*
 * Holds one skill's config and runtime values, such as cooldown, remaining time, owner and effect
 * parent, through get/set pairs. The effect and audio strings are comma-separated integer IDs that
 * getEffectList and getAudioList parse on first use and then cache. ParseStringDouble turns an
 * "id,value;id,value" string into a dictionary. Clone gives a shallow copy that shares the
 * Transforms, the boss difficulty list and any cached arrays with the original.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/**
 * 技能配置


<SkillDetail id="1" name="TestSkill" res="FormT" displayName="TestSkillName" icon="Keypad_HpMedicine01" cd="1000" effect="Perfab/ParticleSystem/SkillEffect/EfakeSkill"/>
*/

public class SkillModel:System.ICloneable
{
    private int id;
    private string name;

    private Transform owner; 
    private int bossId;
    private float cd; //冷却时间
    /// <summary>
    /// Remaining time is only stored here; nothing in this class counts it down.
    /// </summary>
    private float leftTime; //剩余时间
    private String effect;  //特效集合，多个用','隔开
    private String audio;	   //声效集合，多个用','隔开
    /// <summary>
    /// Cache filled by getEffectList; null means it has not been parsed yet.
    /// </summary>
    private int[] effectList;  //特效集合，多个用','隔开
    private int[] audioList;	   //声效集合，多个用','隔开
    private String parameter;   //特效加载参数，多个用','隔开
    private String showName; //技能名
    private String skillIcon; //技能icon
    private Transform effectParent;    //特效加载的父节点
    /// <summary>
    /// New skills start as Relive until setSkillType is called.
    /// </summary>
    private SkillTypeEnum skillType = SkillTypeEnum.Relive; //初始化
    private List<BossDiffcultModel> bossDiffcultModelList;


    private Vector3 positionSkill = Vector3.zero;

    public void setBossDiffcultModelList(List<BossDiffcultModel> bossDiffcultModelList){
        this.bossDiffcultModelList = bossDiffcultModelList;
    }

    public List<BossDiffcultModel> getBossDiffcultModelList(){
        return this.bossDiffcultModelList;
    }
    /// <summary>
    /// MemberwiseClone copies fields only, so the clone and the original point to the same owner,
    /// effect parent, list and cached int arrays, and a change to one of those objects shows in
    /// both.
    /// </summary>
    public object Clone()
    {
        return this.MemberwiseClone();
    }
    public int getId() {
        return id;
    }
    
    public void setId(int id) {
        this.id = id;
    }

    public int getBossId() {
        return bossId;
    }
    
    public void setBossId(int id) {
        this.bossId = id;
    }

    public String getName() {
        return name;
    }
    
    public void setName(String name) {
        this.name = name;
    }
    
    public String getShowName() {
        return showName;
    }

    public void setIcon(String skillIcon) {
		this.skillIcon = skillIcon;
	}

    public String getIcon() {
		return skillIcon;
	}

    public void setShowName(String showName) {
        this.showName = showName;
    }

    public Transform getOwner() {
        return owner;
    }
    
    public void setOwner(Transform owner) {
        this.owner = owner;
    }
    
    public float getCd() {
        return cd;
    }
    
    public void setCd(float cd) {
        this.cd = cd;
    }

    public float getLeftTime() {
        return leftTime;
    }
    
    public void setLeftTime(float leftTime) {
        this.leftTime = leftTime;
    }
    
    public String getEffect() {
        return effect;
    }
    
    public void setEffect(String effect) {
        this.effect = effect;
    }

    public String getAudio() {
        return audio;
    }
    
    public void setAudio(String audio) {
        this.audio = audio;
    }

    public SkillTypeEnum getSkillType() {
        return skillType;
    }
    
    public void setSkillType(SkillTypeEnum skillType) {
        this.skillType = skillType;
    }

    /// <summary>
    /// Parses effect once and then returns the cached array, so a later setEffect does not rebuild
    /// it. For example, "3,5," splits into "3", "5" and an empty entry; the trailing empty entry is
    /// dropped and the result is [3, 5]. An empty entry elsewhere, or any non-number, makes
    /// int.Parse throw.
    /// </summary>
    public int[] getEffectList() {
        if(this.effectList != null){
            return effectList;
        }

        if(String.IsNullOrEmpty(effect)){
            return null;
        }
        String[] arrs = effect.Split(',');
        if(arrs == null || arrs.Length == 0) {
            return null;
        }
        int size = arrs.Length;
        if(String.IsNullOrEmpty(arrs[size -1])){
            size --;
        }
        effectList = new int[size];
        for(int i=0; i<size; i++){
            int index = int.Parse(arrs[i]);
            effectList[i] = index;
        }
        return effectList;
    }
    
    /// <summary>
    /// Uses the same parsing and caching as getEffectList, applied to audio; it returns null when
    /// audio is null or empty.
    /// </summary>
    public int[] getAudioList() {
        if(this.audioList != null){
            return audioList;
        }
        if(String.IsNullOrEmpty(audio)){
            return null;
        }

        String[] arrs = audio.Split(',');
        if(arrs == null || arrs.Length == 0) {
            return null;
        }
        int size = arrs.Length;
        if(String.IsNullOrEmpty(arrs[size -1])){
            size --;
        }
        audioList = new int[size];
        for(int i=0; i<size; i++){
            int index = int.Parse(arrs[i]);
            audioList[i] = index;
        }
        return audioList;
    }
    
    public String getParameter() {
        return parameter;
    }
    
    public void setParameter(String parameter) {
        this.parameter = parameter;
    }

    public Vector3 getPositionSkill() {
        return positionSkill;
    }

    public void setPositionSkill(Vector3 positionSkill) {
        this.positionSkill = positionSkill;
    }

    public Transform getEffectParent() {
        return effectParent;
    }
    
    public void setEffectParent(Transform effectParent) {
        this.effectParent = effectParent;
    }

    //格式为：特效ID,效果A;特效ID,效果A
    public Dictionary<int, float> ParseStringDouble(System.String mess){
        // Empty input or the single value "0" means no entries and gives null, not an empty
        // dictionary.
        if(String.IsNullOrEmpty(mess) || mess.Equals("0")){
            return null;
        }
        String[] messArr = mess.Split(';');
        if(messArr == null || messArr.Length == 0) {
            return null;
        }
        int size = messArr.Length;
        if(String.IsNullOrEmpty(messArr[size -1])){
            size --;
        }
        Dictionary<int, float> map = new Dictionary<int, float> ();
        // Example: "101,0.5;102,1.5;" gives {101: 0.5, 102: 1.5}, with the trailing empty entry
        // dropped. Each entry needs an id and a value, and a repeated id makes Dictionary.Add
        // throw.
        for(int i=0; i<size; i++){
            String[] arr = messArr[i].Split(',');
            int index = int.Parse(arr[0]);
            float para = float.Parse(arr[1]);
            map.Add(index, para);
        }
        return map;
    }
}
