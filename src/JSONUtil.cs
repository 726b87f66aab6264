/*
 * Every public reader deserializes the text again through MiniJSON, finds keys with GetValue and
 * converts values with ToInt, ToFloat or ToStr. Items yields only the object entries of a list,
 * skipping any numbers, strings and nulls in it. The list readers fill NoticeModel,
 * SDKActivityModel, CustomModel and RankListModel from fixed or caller-given keys, and the two
 * rank lists share ToRankList. OneObjectToJsonData and JsonToModifiedModel copy the properties
 * chosen by ValueProperties to and from a JSON object, matched by property name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using MiniJSON;

/// <summary>
/// JSON读取（MiniJSON）：缺少的键读成0或空串，列表读不到时给空列表
/// </summary>
public class JSONUtil
{
    public static int JSONToIntByKey(string json, string key)
    {
        // Only top-level keys are searched; through ToInt, 3.9 reads as 3 and "12" reads as 12.
        return ToInt(GetValue(Json.Deserialize(json), key));
    }

    /// <summary>
    /// 字符串原样返回；数字、布尔转成文本；对象和数组返回它们的JSON文本
    /// </summary>
    public static string JSONToStringByKey(string json, string key)
    {
        // For {"a":[1,2]} and key a, this gives the text [1,2].
        return ToStr(GetValue(Json.Deserialize(json), key));
    }

    public static bool IsInJson(string json, string key)
    {
        Dictionary<string, object> dic = Json.Deserialize(json) as Dictionary<string, object>;
        // True for a key even when its value is JSON null; false when the text is not an object.
        return dic != null && dic.ContainsKey(key);
    }

    //公告 {"b":[{"b":1,"a":"..."}]}
    public static List<NoticeModel> JSONToNoticeList(string json, string listKey, string idKey, string dataKey)
    {
        List<NoticeModel> list = new List<NoticeModel>();
        // The keys come from the caller, so this one method serves any list name and field names.
        foreach (Dictionary<string, object> item in Items(GetValue(Json.Deserialize(json), listKey)))
        {
            NoticeModel model = new NoticeModel();
            model.SetId(ToInt(GetValue(item, idKey)));
            model.SetNoticeData(ToStr(GetValue(item, dataKey)));
            list.Add(model);
        }
        return list;
    }

    //活动礼包 a:id b:名称 c:描述 d:类型 e:金额(分) f:礼包内容 g:计费码
    public static List<SDKActivityModel> JSONToSDKActivityModelList(string json, string listKey)
    {
        List<SDKActivityModel> list = new List<SDKActivityModel>();
        foreach (Dictionary<string, object> item in Items(GetValue(Json.Deserialize(json), listKey)))
        {
            SDKActivityModel model = new SDKActivityModel();
            model.setActive_Id(ToInt(GetValue(item, "a")));
            model.setActive_Name(ToStr(GetValue(item, "b")));
            model.setActive_Desc(ToStr(GetValue(item, "c")));
            model.setActive_Type(ToInt(GetValue(item, "d")));
            // ToFloat takes a number or a numeric string, so 600 and "600" both give 600.
            model.setMoeny(ToFloat(GetValue(item, "e")));
            model.setGift_Code(ToStr(GetValue(item, "f")));
            model.setPay_Code(ToStr(GetValue(item, "g")));
            list.Add(model);
        }
        return list;
    }

    //后台参数：数组 [{"id":49008,"title":"...","describe":"...","rewardStr":"A10","manyTimes":0,"condiction1":1,"condiction2":0,"condiction3":0}]
    public static List<CustomModel> JSONToCustomList(string json)
    {
        List<CustomModel> list = new List<CustomModel>();
        // Here the whole text is the array, so no list key is looked up.
        foreach (Dictionary<string, object> item in Items(Json.Deserialize(json)))
        {
            CustomModel model = new CustomModel();
            model.setId(ToInt(GetValue(item, "id")));
            model.setTitle(ToStr(GetValue(item, "title")));
            model.setDescribe(ToStr(GetValue(item, "describe")));
            model.setRewardStr(ToStr(GetValue(item, "rewardStr")));
            model.setManyTimes(ToInt(GetValue(item, "manyTimes")));
            model.setCondiction1(ToInt(GetValue(item, "condiction1")));
            model.setCondiction2(ToInt(GetValue(item, "condiction2")));
            model.setCondiction3(ToInt(GetValue(item, "condiction3")));
            list.Add(model);
        }
        return list;
    }

    //分数排行 {"rankList":[{"playerId":1,"rankNum":1,"nickName":"..","score":100}],"myRankNum":3}
    public static List<RankListModel> JSONToRankList(string json)
    {
        // Both rankings share ToRankList and differ only in the list key and the score field.
        return ToRankList(json, "rankList", "score");
    }

    //红包排行 {"redEnvelopeRankList":[{"playerId":1,"rankNum":1,"nickName":"..","redEnvelope":5}],"myRedEnvelopeRankNum":3}
    public static List<RankListModel> JSONToRankBagList(string json)
    {
        return ToRankList(json, "redEnvelopeRankList", "redEnvelope");
    }

    /// <summary>
    /// 对象的公开可读写属性（数字、字符串、布尔、枚举）写成一个JSON对象
    /// </summary>
    public static string OneObjectToJsonData(object obj)
    {
        Dictionary<string, object> dic = new Dictionary<string, object>();
        foreach (PropertyInfo p in ValueProperties(obj))
        {
            dic[p.Name] = p.GetValue(obj, null);
        }
        return Json.Serialize(dic);
    }

    /// <summary>
    /// 用JSON里同名的键改写对象的属性，没有的键保持原值
    /// </summary>
    public static void JsonToModifiedModel(object obj, string json)
    {
        Dictionary<string, object> dic = Json.Deserialize(json) as Dictionary<string, object>;
        // Text that is not a JSON object leaves every property unchanged.
        if (dic == null)
        {
            return;
        }
        foreach (PropertyInfo p in ValueProperties(obj))
        {
            object value;
            if (!dic.TryGetValue(p.Name, out value))
            {
                continue;
            }
            if (p.PropertyType == typeof(string))
            {
                // JSON null sets a string to null, not to an empty string; other values go through
                // ToStr, so 5 becomes "5".
                p.SetValue(obj, value == null ? null : ToStr(value), null);
            }
            else if (p.PropertyType.IsEnum)
            {
                // Enums are read as numbers: 2 sets the value 2, while a name string reads as 0.
                p.SetValue(obj, Enum.ToObject(p.PropertyType, ToInt(value)), null);
            }
            else if (value != null)
            {
                // MiniJSON gives long or double, which ChangeType converts to the property's type,
                // such as long 5 to int or double 2.5 to float; null is skipped, and a long too
                // large for the target makes ChangeType throw.
                p.SetValue(obj, Convert.ChangeType(value, p.PropertyType, CultureInfo.InvariantCulture), null);
            }
        }
    }

    private static List<RankListModel> ToRankList(string json, string listKey, string scoreKey)
    {
        List<RankListModel> list = new List<RankListModel>();
        foreach (Dictionary<string, object> item in Items(GetValue(Json.Deserialize(json), listKey)))
        {
            RankListModel model = new RankListModel();
            model.setId(ToInt(GetValue(item, "playerId")));
            model.setNumber(ToInt(GetValue(item, "rankNum")));
            model.setNickName(ToStr(GetValue(item, "nickName")));
            model.setScore(ToInt(GetValue(item, scoreKey)));
            list.Add(model);
        }
        return list;
    }

    private static List<PropertyInfo> ValueProperties(object obj)
    {
        List<PropertyInfo> list = new List<PropertyInfo>();
        foreach (PropertyInfo p in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
        {
            Type t = p.PropertyType;
            // Keeps readable, writable, non-indexer properties of simple types; decimal is listed
            // separately because it is not a primitive type.
            if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0
                && (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)))
            {
                list.Add(p);
            }
        }
        return list;
    }

    private static object GetValue(object json, string key)
    {
        Dictionary<string, object> dic = json as Dictionary<string, object>;
        object value;
        // A non-dictionary or a missing key gives null, the same result as a key set to JSON null.
        if (dic != null && dic.TryGetValue(key, out value))
        {
            return value;
        }
        return null;
    }

    private static IEnumerable<Dictionary<string, object>> Items(object list)
    {
        // Anything other than a list yields nothing; being an iterator, it runs only when
        // enumerated.
        List<object> items = list as List<object>;
        if (items == null)
        {
            yield break;
        }
        foreach (object item in items)
        {
            if (item is Dictionary<string, object>)
            {
                yield return (Dictionary<string, object>)item;
            }
        }
    }

    private static int ToInt(object value)
    {
        // MiniJSON yields long for whole numbers and double otherwise; the casts drop the
        // fraction, so 2.7 gives 2 and -2.7 gives -2.
        if (value is long)
        {
            return (int)(long)value;
        }
        if (value is double)
        {
            return (int)(double)value;
        }
        if (value is bool)
        {
            // true gives 1, false gives 0.
            return (bool)value ? 1 : 0;
        }
        int result;
        // Accepts whole-number strings only: "12" gives 12, while "12.5" fails and gives 0.
        if (value is string && int.TryParse((string)value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
        {
            return result;
        }
        return 0;
    }

    private static float ToFloat(object value)
    {
        if (value is long || value is double)
        {
            return Convert.ToSingle(value);
        }
        float result;
        // Invariant culture reads "1.5" as 1.5 whatever the device's number format.
        if (value is string && float.TryParse((string)value, NumberStyles.Float, CultureInfo.InvariantCulture, out result))
        {
            return result;
        }
        return 0;
    }

    private static string ToStr(object value)
    {
        if (value == null)
        {
            return string.Empty;
        }
        if (value is string)
        {
            return (string)value;
        }
        if (value is IDictionary || value is IList)
        {
            return Json.Serialize(value);
        }
        // Numbers and booleans use invariant culture: 2.5 gives "2.5", and true gives "True".
        return Convert.ToString(value, CultureInfo.InvariantCulture);
    }
}
