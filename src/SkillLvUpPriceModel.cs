/*
 * Holds one skill's upgrade price table keyed by level, plus a name, description, icon and a
 * SkillPriceType that starts as Shield. Prices are filled with AddPriceToDictionary and read with
 * GetPriceByLv. GetPriceByLv caps the level at the full level of 5, and returns -1 after a
 * Debug.Log when no price is found.
 */
using System.Collections.Generic;

public class SkillLvUpPriceModel {

	private int id;
	private string skillName;
	private string icon;

	private Dictionary<int, int> priceDictionary = new Dictionary<int, int>();

	private SkillPriceType skillPriceType = SkillPriceType.Shield;

	private string skillDesc;

	private int skillFullLv = 5;

	public  void AddPriceToDictionary(int lv, int price){
		// Dictionary.Add throws ArgumentException if the same level is added twice.
		priceDictionary.Add(lv, price);
	}

	public int GetPriceByLv(int lv){
		if (priceDictionary.Count != 0) {
			int useIndex = lv;
			// Only levels above the cap are clamped: level 7 reads the price for level 5, while 0
			// or negative levels are looked up as given and usually return -1.
			if (lv > skillFullLv) {
				useIndex = skillFullLv;
			}
			if (priceDictionary.ContainsKey(useIndex)) {
				return priceDictionary [useIndex];
			} else {
				UnityEngine.Debug.Log ("no skill Level Up price where lv = " + lv);
				return -1;
			}
		} else {
			UnityEngine.Debug.Log( "priceDictionary.Count = 0 id = "  + id);
			return -1;
		}

	}

	public void setId(int id){
		this.id = id;
	}

	public int getId(){
		return id;
	}

	public void setSkillName(string skillName){
		this.skillName = skillName;
	}

	public string getSkillName(){
		return skillName;
	}

	public void setSkillDesc(string skillDesc){
		this.skillDesc = skillDesc;
	}

	public string getSkillDesc(){
		return skillDesc;
	}

	public void setIcon(string iconName){
		icon = iconName;
	}

	public string getIcon(){
		return icon;
	}

	public void SetSkillType(SkillPriceType type){
		this.skillPriceType = type;
	}

	public SkillPriceType getSkillType(){
		return this.skillPriceType;
	}

	/// <summary>
	/// Always returns 5, because no method changes skillFullLv.
	/// </summary>
	public int getFullLevel(){
		return this.skillFullLv;
	}


}
