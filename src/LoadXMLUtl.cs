/*
 * Loads XML config rows from Unity Resources and looks up a Model by ID. LoadAndToXml parses the
 * text asset and appends one string[] to the list for each matching child element, with values in
 * the order of the requested attributes. GetModelByID first checks the first and last IDs, then
 * bisects the array, which must be sorted by ascending ID; when nothing matches it assigns a new
 * Model.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Security;
using Mono.Xml;

/// <summary>
/// Load xml. 解析工具类
/// </summary>
public class LoadXMLUtl
{
	/// <summary>
	/// Loads the xml data.
	/// </summary>
	/// <param name="path">xml的Assets/Resources</param>
	public static void LoadAndToXml(string path, string tag,string[] attributes, ref System.Collections.ArrayList valuelist)
	{
		string xmlText = UnityEngine.Resources.Load(path).ToString();
		SecurityParser sp = new SecurityParser();
		sp.LoadXml(xmlText);
		SecurityElement se = sp.ToXml();
		
		// Only the root's direct children are checked, and a missing attribute leaves null in its
		// slot.
		foreach (SecurityElement s1 in se.Children){
			//假如SecurityElement里面节点的Tag和类里面的一样，就赋值
			if (s1.Tag.Equals(tag)){
				string[] values = new string[attributes.Length];
				for (int i = 0; i < attributes.Length; i++){
					values[i] = s1.Attribute(attributes[i]);
				}
				valuelist.Add(values);
			}
		}
	}

	public static void GetModelByID(Model[] modelsArray, int id, ref Model model){
		int minID = GetMinID(modelsArray);
		int maxID = GetMaxID(modelsArray);
		int left = 0;
		int right = modelsArray.Length -1; 

		if((id == minID) || (id == maxID)){
			if(id == minID)
				model = modelsArray[0];
			else if(id == maxID){
				model = modelsArray[modelsArray.Length - 1];
			}
			return;
		}

		// Example with IDs 1,3,5,7,9 and id 7: middle 2 holds 5, so left becomes 2; middle 3 holds
		// 7 and returns.
		while (right - left > 1){
			//每次判断正好在中间的值
			int middle = Mathf.CeilToInt((float)((right + left) / 2)); 
			model = modelsArray[middle];
			if (model.ID == id){				
				return; 
			}else if (model.ID > id){
				right = middle; 
			}else{
				left = middle; 
			}
		}
		model = new Model();
	}

	private static int GetMinID(Model[] modelsArray){
		if (modelsArray.Length >= 1){
			Model model = modelsArray[0];
			return model.ID;
		}
		return -1;
	}

	private static int GetMaxID(Model[] modelsArray){
		if (modelsArray.Length >= 1){
			Model model = modelsArray[modelsArray.Length -1]; 
			return model.ID;
		}
		return -1;
	}

}
