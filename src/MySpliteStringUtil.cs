/*
 * Parses delimited strings of integers into a dictionary of key-value pairs or into a list.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class MySpliteStringUtil
{
    public MySpliteStringUtil()
    {

    }

    /// <summary>
    /// 将字符串分割成字典类型的数据
    /// </summary>
    /// <param name="dataString">源字符串数据</param>
    /// <param name="bigFlag">字符串大的分隔符</param>
    /// <param name="smallFlag">字符串小的分割符号</param>
    /// <returns></returns>
    public static Dictionary<int, int> SpliteStringToDic_Int_Int(String dataString, char bigFlag, char smallFlag)
    {

        Dictionary<int, int> rtDictionary = new Dictionary<int, int>();

        // A separator counts only after index 0. With ',' and ':', "1:2,3:4" gives {1:2, 3:4},
        // "5:6" gives {5:6}, and "" or "7" gives an empty dictionary. A repeated key makes Add
        // throw, and so does a piece without a second number.
        if (dataString.IndexOf(bigFlag) > 0)
        {
            //存在主分割符号
            String[] s_son = dataString.Split(bigFlag);
            for (int i = 0; i < s_son.Length; i++)
            {
                String[] dataList = s_son[i].Split(smallFlag);
                
                    rtDictionary.Add(int.Parse(dataList[0]), int.Parse(dataList[1]));
               
            }

        }else if (dataString.IndexOf(smallFlag) > 0){
            String[] dataList1 = dataString.Split(smallFlag);
            
                rtDictionary.Add(int.Parse(dataList1[0]), int.Parse(dataList1[1]));
          
        }
        
        return rtDictionary;

    }

    /// <summary>
    /// 获取从字符串中获取的List
    /// </summary>
    /// <param name="dataString">传入的字符串</param>
    /// <returns>获取的List对象</returns>
    public static List<int> SpliteStringToList_Int(String dataString, char bigFlag)
    {
        List<int> rt_list = new List<int>();

        // "1,2,3" gives [1,2,3], "7" gives [7] and "" an empty list; an empty piece, as in "1,,2",
        // makes int.Parse throw.
        if (dataString.IndexOf(bigFlag) > 0)
        {
            //存在主分割符号
            String[] s_son = dataString.Split(bigFlag);
            for (int i = 0; i < s_son.Length; i++)
            {
                    rt_list.Add(int.Parse(s_son[i]));
            }

        }
        else if (dataString.Length > 0)
        {
            rt_list.Add(int.Parse(dataString));
        }

        return rt_list;
    }


}
