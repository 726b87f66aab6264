/*
 * Plain data holder pairing a daily quest type id with its DailyQuestType value and display name,
 * exposed through get and set methods.
 */
using UnityEngine;

public class DailyQuestTypeModel {

	private int id;
	private DailyQuestType type;
	private string name;
	

	public void setId(int outId){
		id=outId;
	}

	public int getId(){
		return id;
	}


	public void setType(DailyQuestType outType){
		type=outType;
	}
	
	public DailyQuestType getType(){
		return type;
	}

	
	public void setName(string outName){
		name=outName;
	}

	
	public string getName(){
		return name;
	}
}
