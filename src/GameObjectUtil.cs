/*
 * Draws a numeric string with a row of sprite children, one character per sprite, and also offers
 * small Transform helpers for cloning, listing, destroying and relayering children. ShowNumber
 * hides each sprite it finds under the parent. NumberFormat then picks a sprite-name prefix from
 * the number style, orders the text and the sprites by alignment, and shows one sprite per
 * character. GetChildren returns children sorted by name, and CopyParentLayerToChildren uses it to
 * walk the hierarchy recursively.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class GameObjectUtil
{
	/// <summary>
	/// Returns null for a null prefab instead of instantiating; otherwise returns the clone's
	/// Transform.
	/// </summary>
	public static Transform InstantiateObject (Transform prefab)
	{
		if (prefab == null) {
			return null;
		}
		Transform obj = UnityEngine.Object.Instantiate (prefab) as Transform;
		return obj;
	}
			
	/// <summary>
	/// Comparison used by List.Sort; it orders by name with string.Compare, not by sibling index in
	/// the hierarchy.
	/// </summary>
	public static int SortByName (Transform a, Transform b)
	{
		return string.Compare (a.name, b.name);
	}

	public static Transform[] GetChildren (Transform parent)
	{
		List<Transform> list = new List<Transform> ();
	
		// A null parent gives an empty array, not null.
		if (parent != null) {
			for (int i=0; i<parent.childCount; i++) {
				Transform child = parent.GetChild (i);
				list.Add (child);
			}
		}
		
		list.Sort (SortByName);
		
		return list.ToArray ();
	}

	public static void DestroyChildren (Transform root)
	{
		if (root == null) {
			return;
		}
		if (root.childCount > 0) {
			// Unity's Destroy is deferred to the end of the frame, so childCount and the GetChild
			// indices stay the same while this loop runs.
			for (int i = 0; i < root.childCount; i++) {
				GameObject.Destroy (root.GetChild (i).gameObject);
			}
		}
	}

	
	public static void CopyParentLayerToChildren (Transform root)
	{
		int layer = root.gameObject.layer;
					
		Transform[] _children = GetChildren (root);
			
		for (int i=0; i<_children.Length; i++) {
			_children [i].gameObject.layer = layer;
							
			// GetChildren always returns an array, so the check below passes and recursion runs
			// for every child, giving the whole subtree the root's layer.
			Transform[] _grandChildren = GetChildren (_children [i]);
				
			if (_grandChildren != null) {
				CopyParentLayerToChildren (_children [i]);
			}
		}
	}

	public enum NumberTypeEmun
	{
		GoldNumber,
		YellowNumber,
		RedNumber,
		FightNumber_Red,
		FightNumber_Green,
		RankingNumber 
	};
	
	public enum AlignTypeEmun
	{
		Left,
		Right	
	};

	/// <summary>
	/// Shows the number.
	/// </summary>
	/// <param name="numberSpriteParent">Number sprite parent.</param>
	/// <param name="text">Text.</param>
	public static void ShowNumber (GameObject numberSpriteParent, string text)
	{
		ShowNumber (numberSpriteParent, text, AlignTypeEmun.Left, NumberTypeEmun.GoldNumber);
	}
	
	public static void ShowNumber (GameObject numberSpriteParent, string text, AlignTypeEmun type)
	{
		ShowNumber (numberSpriteParent, text, type, NumberTypeEmun.GoldNumber);
	}
	

	public static void ShowNumber (GameObject numberSpriteParent, string text, AlignTypeEmun type, NumberTypeEmun numberShowType)
	{
		// Every sprite found is hidden first, so sprites beyond the text's length stay hidden.
		List<UISprite> list = new List<UISprite> ();
		UISprite[] _numberSprites = numberSpriteParent.GetComponentsInChildren<UISprite> ();
		foreach (UISprite numberSprite in _numberSprites) {
			numberSprite.gameObject.SetActive (false);
			list.Add (numberSprite);
		}


		NumberFormat (list, text, type, numberShowType);
	}

	private static void NumberFormat (List<UISprite> numberList, string text, AlignTypeEmun alignType, NumberTypeEmun numberShowType)
	{
		char[] textList = text.ToCharArray ();
		char[] resultlist = text.ToCharArray ();
		string numberTypeString = null;
		// The prefix plus one character forms the sprite name; for example, GoldNumber and '7'
		// give "Number0_7".
		switch (numberShowType) {
		case NumberTypeEmun.GoldNumber:
			numberTypeString = "Number0_";
			break;
		case NumberTypeEmun.YellowNumber:
			numberTypeString = "Number2_";
			break;
		case NumberTypeEmun.RedNumber:
			numberTypeString = "Number1_";
			break;
		case NumberTypeEmun.FightNumber_Red:
			numberTypeString = "FightNumber0_";
			break;
		case NumberTypeEmun.FightNumber_Green:
			numberTypeString = "FightNumber1_";
			break;
		case NumberTypeEmun.RankingNumber:
			numberTypeString = "RankingNumber_";
			break;
		}
		List<UISprite> list = new List<UISprite> ();
		// Right alignment reverses both the text and the sprite order, so the last character lands
		// on the last sprite. Example: with sprites s0..s4 and text "42", resultlist becomes "24"
		// and list becomes s4..s0, so s4 shows '2', s3 shows '4', and s0..s2 stay hidden.
		if (alignType == AlignTypeEmun.Right) {
			for (int i = 0; i < textList.Length; i++) {
	
				resultlist [i] = textList [textList.Length - 1 - i];
			}
			for (int i = 0; i < numberList.Count; i++) {
				list.Add (numberList [numberList.Count - 1 - i]);
			}
	
		} else {
			for (int i = 0; i < numberList.Count; i++) {
				list.Add (numberList [i]);
			}
		}
	
		// Only indices 0 to 8 have cases, so at most nine characters are drawn and any later ones
		// are skipped.
		for (int i = 0; i < resultlist.Length; i++) {
			switch (i) {
			case 0:
				list [i].spriteName = numberTypeString + resultlist [i];
				list [i].gameObject.SetActive (true);
				break;
			case 1:
				list [i].spriteName = numberTypeString + resultlist [i];
				list [i].gameObject.SetActive (true);
				break;
			case 2:
				list [i].spriteName = numberTypeString + resultlist [i];
				list [i].gameObject.SetActive (true);
				break;
			case 3:
				list [i].spriteName = numberTypeString + resultlist [i];
				list [i].gameObject.SetActive (true);
				break;
			case 4:
				list [i].spriteName = numberTypeString + resultlist [i];
				list [i].gameObject.SetActive (true);
				break;
			case 5:
				list [i].spriteName = numberTypeString + resultlist [i];
				list [i].gameObject.SetActive (true);
				break;
			case 6:
				list [i].spriteName = numberTypeString + resultlist [i];
				list [i].gameObject.SetActive (true);
				break;
			case 7:
				list [i].spriteName = numberTypeString + resultlist [i];
				list [i].gameObject.SetActive (true);
				break;	
			case 8:
				list [i].spriteName = numberTypeString + resultlist [i];
				list [i].gameObject.SetActive (true);
				break;
			}
		}
	
	
	}
	
}
