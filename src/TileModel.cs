/*
 * Holds one tile's config values, such as name, difficulty, asset path, scene id and distance,
 * through get/set pairs with no checks. The integer tileType and the TileTypeEnum type are
 * separate fields. setTileType and setType each change only their own field, and type stays Line
 * until it is set.
 */
using UnityEngine;
using System;

public class TileModel
{
	private int id;
	private string name;
	private int difficult;
	private string assetPath;//样式
	private int sceneId;
	private int distance;
	private int tileType;
	private TileTypeEnum type = TileTypeEnum.Line;
	
	public TileModel(){}

	public int getDistance(){
		return distance;
	}
	
	public void setDistance(int distance){
		this.distance = distance;
	}

	public int getId(){
		return id;
	}
	
	public void setId(int id){
		this.id = id;
	}

	public int getSceneId(){
		return sceneId;
	}
	
	public void setSceneId(int sceneId){
		this.sceneId = sceneId;
	}

	public String getName(){
		return name;
	}

	public void setName(String name){
		this.name = name;
	}

	public String getAssetPath(){
		return assetPath;
	}
	
	public void setAssetPath(String assetPath){
		this.assetPath = assetPath;
	}

	public TileTypeEnum getType(){
		return type;
	}

	public int getTileType(){
		return tileType;
	}

	public void setTileType(int outTileType){
		this.tileType = outTileType;
	}
	
	public void setType(TileTypeEnum type){
		this.type = type;
	}

	public int getDifficult(){
		return this.difficult;
	}
	
	public void setDifficult(int difficult){
		this.difficult = difficult;
	}

}
