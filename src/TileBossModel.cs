/*
 * Holds tile-count and boss-war settings and decides by a random roll whether a boss war happens.
 */
using UnityEngine;

public class TileBossModel {

	private int bossWarId;
	private string bossWarInfo;
	private int tilesCount;
	private int id;


	public TileBossModel (){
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

	public void setBossWarInfo(string bossWarInfo){
		this.bossWarInfo = bossWarInfo;
	}

	/// <summary>
	/// bossWarInfo is "flag,bossId,rate". With flag 1 the roll is 1 to 10 and the war happens when
	/// the roll is at or below rate, so "1,3,8" gives an 80% chance and stores boss 3 for
	/// getBossId. On any other outcome the stored id stays unchanged.
	/// </summary>
	public BossWarEnum getBossWar(){
		if(System.String.IsNullOrEmpty(bossWarInfo)){
			Debug.Log("tiles is null!!");
			return BossWarEnum.NoBossWar;
		}
		string[] bossDatas = bossWarInfo.Split(',');
		if(int.Parse(bossDatas[0]) == 1){
			int index = Random.Range(1, 11);
			int rate = int.Parse(bossDatas[2]);
			if(index <= rate){
				bossWarId = int.Parse(bossDatas[1]);
				return BossWarEnum.BossWar;
			}else{
				Debug.Log("bossWarIsFalse!!+index-->" + index);
			}
		}
		return BossWarEnum.NoBossWar;
	}

	public int getBossId(){
		return this.bossWarId;
	}

}
