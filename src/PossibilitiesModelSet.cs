/*
 * Singleton that loads item-production rows from XML into PossibilitiesModel objects and then
 * expands them. LoadYourXML, reached through XmlSetRemote, reads the rows via LoadXMLUtl and
 * builds one model per row. It then passes the static list to doSpecial, which replaces it.
 * GetContentModelList returns the result, or null before any load.
 */
using System.Collections.Generic;
using System.Collections;
using System;

public class PossibilitiesModelSet:XmlSet,PossibilitiesModelSetRemote,XmlSetRemote
{
	//队列
	private static List<PossibilitiesModel> modelList = null;
	//tag
	private string defaulttag = "produce";
	private string defaultpath = "Config/PossibilityOfItemProduce_Config";
	private string[] modelAttributes = PossibilitiesModel.GetModelAttributes();
	private PossibilitiesModelSet(){}
	static PossibilitiesModelSet instance = null;
	//对外方法
	List<PossibilitiesModel> PossibilitiesModelSetRemote.GetContentModelList()
	{
		return modelList;
	}
	
	void XmlSetRemote.LoadYourXML(string path,string tag)
	{
		ArrayList valueList = new ArrayList();
		string _path = defaultpath;
		string _tag = defaulttag;
		if(path!=null && !path.Equals(string.Empty))
		{
			_path=path;
		}
		if(tag!=null && !tag.Equals(string.Empty))
		{
			_tag=tag;
		}
		LoadXMLUtl.LoadAndToXml(_path,_tag, modelAttributes, ref valueList);
		modelList = GenerateModelList(valueList);
		doSpecial(ref modelList);
	}

	/// <summary>
	/// 获取实例
	/// </summary>
	public static PossibilitiesModelSet GetInstance()
	{
		if(instance == null)
		{
			instance = new PossibilitiesModelSet();
		}
		return instance;
	}
	
	#region 私有方法

	/// <summary>
	/// The parameter shadows the static field, and because it is passed by ref, the final
	/// assignment replaces the static list itself.
	/// </summary>
	private void doSpecial(ref List<PossibilitiesModel> modelList)
	{
		List<PossibilitiesModel> tempModelList = new List<PossibilitiesModel>();
		for (int i = 0; i < modelList.Count; i++) {
			//对每个数据的内容进行赋值，分解重新赋值
			PossibilitiesModelRemote model = modelList[i];
			List<PossibilitiesModel> produceModelList;
			// Each model's CopyOwnself output is appended in order, so the final count is the sum
			// of those output sizes, not the row count.
			model.CopyOwnself(out produceModelList);
			tempModelList.AddRange(produceModelList);
		}
		modelList = tempModelList;
	}

	/// <summary>
	/// 生成列表
	/// </summary>
	private List<PossibilitiesModel> GenerateModelList(ArrayList valueList)
	{
		List<PossibilitiesModel> tempModelList = new List<PossibilitiesModel>();
		foreach(string[] values in valueList){
			PossibilitiesModel model = new PossibilitiesModel(values);
			tempModelList.Add(model);
		}
		return tempModelList;
	}
	#endregion
}
