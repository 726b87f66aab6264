/*
 * Holds one tile item config row and parses its items string into groups of integer IDs. Groups
 * are separated by ';' and IDs within a group by ','. getItemsId rebuilds the array on every call.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/*
 <Tile_Item id="1001" tileType="1" items="4062,50,4062,50" variety="4005" isSpeed="0"/>
 		<tile_Drop id="1" tiles="1,1;2,2;3,3;4,4;5,5;6,6" bossWar="1,3,8" tileItemId="1;2" tileDifficult="-2;-1;0;1;2;3;4;6;7;8;9" dropCount="1" dropType="-2,1;-1,2;1,3;2,4;3,5;5,6;4,7;2,8;2,9" isBoss="1"/>
*/
public class TileItemModel {
	private int id;
	private int tileType;
	private int diffcult;
	private String items;
	private List<int>[] itemsId; //创建的索引

	private int mark;

	public TileItemModel (){
	}

	public int getMark(){
		return this.mark;
	}
	
	public void setMark(int mark){
		this.mark = mark;
	}

	public int getId(){
		return this.id;
	}
	
	public void setId(int id){
		this.id = id;
	}

	public int getTileType(){
		return this.tileType;
	}
	
	public void setTileType(int tileType){
		this.tileType = tileType;
	}

	public int getDiffcult(){
		return this.diffcult;
	}
	
	public void setDiffcult(int diffcult){
		this.diffcult = diffcult;
	}

	public String getItems(){
		return this.items;
	}
	
	public void setItems(string items){
		this.items = items;
	}


	

	/// <summary>
	/// Example: "4062;4062,50;" gives [[4062], [4062, 50]], with the trailing empty group dropped,
	/// while "4062,50,4062,50" gives one group of four. Null or empty items gives null.
	/// </summary>
	public List<int>[] getItemsId() {
		if(String.IsNullOrEmpty(this.items)){
			return null;
		}

		String[] messArr = items.Trim().Split(';');
		if(messArr == null || messArr.Length == 0) {
			return null;
		}

		int size = messArr.Length;
		if(String.IsNullOrEmpty(messArr[size -1])){
			size --;
		}

		itemsId = new List<int>[size];
		for(int i=0; i<size; i++){
			List<int> list = new List<int>();
			// With no comma, or with the first comma at index 0, the whole entry goes to int.Parse
			// outside the try, so a bad value here throws.
			if(messArr[i].ToString().IndexOf(',') <= 0){
				list.Add(int.Parse(messArr[i]));
				itemsId[i] = list;
			}else{
				string[] numsArr = messArr[i].ToString().Split(',');
				for(int j = 0; j < numsArr.Length; j ++){
					// Inside a comma group, a part that fails to parse is logged and skipped, so
					// that group's list just gets shorter.
					try {
						list.Add(int.Parse(numsArr[j]));
					}catch(Exception e){
						Debug.Log(e.StackTrace);
						Debug.Log("string items -->" + items);
						Debug.Log("TileItemError-->" + numsArr[j] + "!");
					}
				}
				itemsId[i] = list;

			}
		}

		return itemsId;

	}

}
