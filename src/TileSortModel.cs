/*
 * Holds one tile sequence config row and picks values from it at random: a tile id by weight, a
 * tile item id with equal chance, and whether a boss war happens. Setters only store raw strings,
 * and the getters parse them on every call. The picks use UnityEngine.Random, so repeated calls
 * can return different values.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/**
 * <Tile_Repeat id="11" tiles="1,20;2,20;3,20;4,20;5,20" bossWar="3,3,8" tileItemId="1;2" tileDifficult="-2;-1;0;1;2;3;4;6;7;8;9" dropInfo="0,0;0,5;1,20;2,26;3,8;4,18;5,5;6,0;7,0;8,18;9,0" boss="0"/>
 * */

public class TileSortModel {

	private int id;
	private int tilesCount; //总共的tile数目
	private string bossWarInfo;
	private string tiles;
	private List<SortModel> tile;
	private int bossWarId;
	private int diffcult;
	private string tileItemId; //itemId
	/// <summary>
	/// Default speed 12 is kept until setHeroSpeed is called.
	/// </summary>
	private float heroSpeed = 12;//基础速度

	private TileSortTypeEnum tileType = TileSortTypeEnum.TypeA;	//0为A, 1为B，默认为A

	public TileSortModel (){
	}

	public void setTileItemId(string tileItemId){
		this.tileItemId = tileItemId;
	}

	/// <summary>
	/// A single id, or a string whose first ';' is at index 0, is parsed whole. Otherwise one entry
	/// is picked with equal chance; for example "1;2" gives 1 or 2, because the upper bound of
	/// Random.Range(int, int) is excluded.
	/// </summary>
	public int getTileItemId(){

		if(tileItemId == null){
			Debug.Log("error  tileItemId in TileSort_Config");
			return 0;
		}
		
		if(tileItemId.IndexOf(';') <= 0){
			return int.Parse(tileItemId);
		}

		string[] items = tileItemId.Split(';');
		int index = UnityEngine.Random.Range(0, items.Length);
		return int.Parse( items[index]);
				           
	}

	public void setTileSortType(TileSortTypeEnum type){
		this.tileType = type;
	}

	public TileSortTypeEnum getTileSortType(){
		return tileType;
	}

	public void setHeroSpeed(float speed){
		heroSpeed = speed;
	}
	
	public float getHeroSpeed(){
		return heroSpeed;
	}
	
	public void setBossWarInfo(string bossWarInfo){
		this.bossWarInfo = bossWarInfo;
	}

	public int getId(){
		return this.id;
	}
	
	public void setId(int id){
		this.id = id;
	}

	public int getDiffcult(){
		return this.diffcult;
	}
	
	public void setDiffcult(int diffcult){
		this.diffcult = diffcult;
	}

	public int getTilesCount(){
		return this.tilesCount;
	}
	
	public void setTilesCount(int tilesCount){
		this.tilesCount = tilesCount;
	}

	/**
	 * 得到随机的tileSortId
	 */
	public int getTileId() {
		if(System.String.IsNullOrEmpty(tiles)){
			Debug.Log("tiles is null!!");
			return 0;
		}
		String[] tileTypes = tiles.Split(';');
		if(tileTypes == null || tileTypes.Length == 0) {
			Debug.Log("tiles.Split(';') is null!!");
			return 0;
		}
		int size = tileTypes.Length;
		// A trailing ';' leaves an empty last entry, which is dropped.
		if(String.IsNullOrEmpty(tileTypes[size -1])){
			size --;
		}
		tile = new List<SortModel>();
		int totalWeight = 0;
		for(int i=0; i<size; i++){
			String[] arrs = tileTypes[i].Split(',');
			
			if(arrs == null || arrs.Length == 0) {
				Debug.Log("arrs.Split(',') is null!!");
			}
			
			SortModel tempSortModel = new SortModel();
			tempSortModel.setId(int.Parse(arrs[0])); //赋值 SortModel id
			// An entry without a weight, such as "7", gets weight 0, so the roll can never pick
			// it.
			tempSortModel.setWeight(arrs.Length > 1 ? int.Parse(arrs[1]) : 0);
			tile.Add(tempSortModel);
			totalWeight += tempSortModel.getWeight();

		}

		// The roll is in 0..totalWeight-1 and each tile covers a span as wide as its weight. With all
		// weights at 0 no tile matches, so the first tile is returned.
		int randomIndex = UnityEngine.Random.Range(0, totalWeight);
		int tempIndex = 0;
		// Example: "1,20;2,20;3,20;4,20;5,20" totals 100. A roll of 45 passes the running sums 20
		// and 40 and stops at 60, returning tile 3.
		for(int i=0; i<size; i++){
			tempIndex = tempIndex + tile[i].getWeight();
			if(randomIndex < tempIndex){
				return tile[i].getId();
			}
		}

		return tile[0].getId();

	}

	public void setTiles(string tiles){
		this.tiles = tiles;
	}

	/// <summary>
	/// Parses the whole tiles string, so a weighted list such as "1,20;2,20" makes int.Parse throw.
	/// </summary>
	public int getTiles(){
		return int.Parse(tiles);
	}

	/// <summary>
	/// Follows the same "flag,bossId,rate" rule as TileBossModel: with flag 1, a roll from 1 to 10
	/// at or below rate sets bossWarId and returns BossWar.
	/// </summary>
	public BossWarEnum getBossWar(){
		if(System.String.IsNullOrEmpty(bossWarInfo)){
			Debug.Log("tiles is null!!");
			return BossWarEnum.NoBossWar;
		}
		string[] bossDatas = bossWarInfo.Split(',');
		if(int.Parse(bossDatas[0]) == 1){
			int index = UnityEngine.Random.Range(1, 11);
			int rate = int.Parse(bossDatas[2]);
			if(index <= rate){
				bossWarId = int.Parse(bossDatas[1]);
				return BossWarEnum.BossWar;
			}
		}

		return BossWarEnum.NoBossWar;
	}

	public int getBossId(){
		return bossWarId;
	}

}
