/*
 * Holds one collection entry. Its progress flags are stored as ints, where the shown callers treat
 * 1 as true, alongside config text, an icon name, a target total and a prize table mapping item id
 * to count.
 */
using UnityEngine;
using System.Collections.Generic;

public class CollectionModel {

	private string desc;
	private string icon;
	private int total;

	private int id;
	private int isFinish;
	private int isGetPrize;
	private int isStarted;
	private int progress;

	private Dictionary<int,int> prizeDic=new Dictionary<int, int>();

	public int Id{
		get{return id;}
		set{id=value;}
	}

	public int IsFinish{
		get{return isFinish;}
		set{isFinish=value;}
	}

	public int IsGetPrize{
		get{return isGetPrize;}
		set{isGetPrize=value;}
	}

	public int IsStarted{
		get{return isStarted;}
		set{isStarted=value;}
	}

	public int Progress{
		get{return progress;}
		set{progress=value;}
	}


	//设置和获取图标
	public void setIcon(string outIcon){
		icon=outIcon;
	}

	public string getIcon(){
		return icon;
	}

	//设置和获取描述
	public void setDesc(string outDesc){
		desc=outDesc;
	}
	
	public string getDesc(){
		return desc;
	}

	//设置和获取进度
	public void setTotal(int outTotal){
		total=outTotal;
	}
	
	public int getTotal(){
		return total;
	}

	//设置和获取奖励信息
	public void setPrize(string prizeStr){
		if(prizeStr.IndexOf(';')==0){
			string[] tempStr=prizeStr.Split(',');
			int id=int.Parse(tempStr[0]);
			int count=int.Parse(tempStr[1]);
			prizeDic.Add(id,count);
		}else{
			// Parses a list such as "101,5;102,3" into item 101 → 5 and item 102 → 3. Each pair
			// needs both parts to be integers, and a repeated id makes Dictionary.Add throw.
			string[] initialStr=prizeStr.Split(';');
			for(int i=0;i<initialStr.Length;i++){
				string[] tempStr=initialStr[i].Split(',');
				int id=int.Parse(tempStr[0]);
				int count=int.Parse(tempStr[1]);
				prizeDic.Add(id,count);
			}
		}
	}
	
	/// <summary>
	/// Returns the live dictionary rather than a copy, so any change a caller makes shows up here.
	/// </summary>
	public  Dictionary<int,int> getPrizeDic(){
		return prizeDic;
	}

}
