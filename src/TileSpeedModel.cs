/*
 * Holds tile-speed settings and resolves two chances given in tenths: which boss group appears and
 * whether the scene changes.
 */
using UnityEngine;

public class TileSpeedModel {

	private int tilesCount;
	private int id;
	private int diffcult; //怪物组难度ID
	private int bossId; //怪物组ID
	private int rate; //概率
	private bool isChangeScene = false;
	private float heroSpeed = 12;//基础速度
	public TileSpeedModel (){
	}

	public int getDiffcult(){
		return this.diffcult;
	}
	
	public void setDiffcult(int difficult){
		this.diffcult = difficult;
	}

	public int getId(){
		return this.id;
	}
	
	public void setId(int id){
		this.id = id;
	}

	public int getTilesCount(){
		return this.tilesCount;
	}
	
	public void setTilesCount(int tilesCount){
		this.tilesCount = tilesCount;
	}

	public void setHeroSpeed(float speed){
		heroSpeed = speed;
	}

	public float getHeroSpeed(){
		return heroSpeed;
	}

	public void setRateId(int outRate){
		this.rate = outRate;
	}

	public void setBossId(int id){
		this.bossId = id;
	}
	/**
	 * 包括随机
	 * return int
	 * */
	public int getBossId(){
		// Rate is in tenths and is rolled on every call. Rate 0 gives 0 and rate 10 gives bossId;
		// with rate 3, bossId comes back when the 0 to 9 roll is below 3, about 30% of calls.
		if(this.rate == 0){
			return 0;
		}
		if(this.rate == 10){
			return bossId;
		}
		int currentRate = UnityEngine.Random.Range(0, 10);

		if(currentRate < this.rate ){
			return this.bossId;
		}
		return 0;

	}

	/// <summary>
	/// Unlike getBossId, this rolls once and stores the outcome, and getIsChangeScene returns that
	/// outcome until this method is called again.
	/// </summary>
	public void setChangeSceneRate(int rate){
		if(rate == 0){
			this.isChangeScene = false;
		}else if(rate == 10){
			this.isChangeScene = true;
		}else{
			int currentRate = UnityEngine.Random.Range(0, 10);
			if(currentRate < rate ){
				isChangeScene = true;
			}else{
				isChangeScene = false;
			}
		}
	}
	
	public bool getIsChangeScene(){
		return this.isChangeScene;
	}
	

}
