/*
 * Plain holder pairing an id and a level with a float rate; its getters and setters do no checks.
 */
using UnityEngine;

public class SkillRateModel {

	private int id;
	private int lv;
	private float rate;

	public SkillRateModel (){
	}

	public int getId(){
		return this.id;
	}

	public void setId(int id){
		this.id = id;
	}

	public int getLv(){
		return this.lv;
	}

	public void setLv(int lv){
		this.lv = lv;
	}

	public float getRate(){
		return this.rate;
	}
	
	public void setRate(float rate){
		this.rate = rate;
	}

}
