/*
 * Singleton that loads pet rows from XML and keeps them as PetsModel objects. Calling LoadYourXML
 * through XmlSetRemote reads the file via LoadXMLUtl and replaces the static list.
 * GetContentModelList, reached through PetsSetRemote, returns that list, which is null until the
 * first load.
 */
using System;
using System.Collections.Generic;
using System.Collections;

public class PetsSet : XmlSet,PetsSetRemote,XmlSetRemote{
	//队列
	private static List<PetsModel> modelList = null;
	//tag
	private string defaulttag = "pet";
	private string defaultpath = "Config/Chongwu_Config";
	private string[] modelAttributes = PetsModel.GetModelAttributes();
	private PetsSet(){}
	static PetsSet instance = null;
	//对外方法
	List<PetsModel> PetsSetRemote.GetContentModelList()
	{
		return modelList;
	}
	
	void XmlSetRemote.LoadYourXML(string path,string tag)
	{
		ArrayList valueList = new ArrayList();
		string _path = defaultpath;
		string _tag = defaulttag;
		// A null or empty argument keeps the default, so LoadYourXML(null, null) reads defaultpath
		// with the tag "pet".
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
	}
	
	/// <summary>
	/// 获取实例
	/// </summary>
	public static PetsSet GetInstance()
	{
		if(instance == null)
		{
			instance = new PetsSet();
		}
		return instance;
	}
	
	#region 私有方法
	/// <summary>
	/// 生成列表
	/// </summary>
	private List<PetsModel> GenerateModelList(ArrayList valueList)
	{
		List<PetsModel> tempModelList = new List<PetsModel>();
		foreach(string[] values in valueList){
			PetsModel model = new PetsModel(values);
			tempModelList.Add(model);
		}
		return tempModelList;
	}
	#endregion
}
