/*
 * Holds a tip's integer id and its text, stored and read through plain setters and getters.
 */
using UnityEngine;

public class TipsModel {

	private int id;
	private string text;
	public TipsModel (){
	}

	public void setId(int id){
		this.id = id;
	}
	public int getId(){
		return this.id;
	}

	public void setText(string text){
		this.text = text;
	}
	public string getText(){
		return this.text;
	}

}
