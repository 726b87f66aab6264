/*
 * Holds an NPC config row whose name field may list several ';'-separated names, one of which
 * getNpcName returns at random.
 */
using System;
using UnityEngine;

public class NPCNameModel
{
	public void setId(int id)
	{
		this.id = id;
	}

	public int getId()
	{
		return this.id;
	}

	public int getExistTile()
	{
		return this.existTile;
	}

	public void setExistTile(int existTile)
	{
		this.existTile = existTile;
	}

	public void setNpcName(string nameStr)
	{
		this.npcName = nameStr;
	}

	/// <summary>
	/// Returns null after a log line when unset, and returns the whole string when it has no ';'
	/// after its first character.
	/// </summary>
	public string getNpcName()
	{
		if (this.npcName == null)
		{
			UnityEngine.Debug.Log("error npc name in npcNameConfig");
			return null;
		}
		if (this.npcName.IndexOf(';') <= 0)
		{
			return this.npcName;
		}
		string[] array = this.npcName.Split(new char[]
		{
			';'
		});
		int num = UnityEngine.Random.Range(0, array.Length);
		return array[num];
	}

	private int id;
	private int existTile;
	private string npcName;
}
