/*
 * Holds a group of risk levels: an id, a name and a list of level ids, in order, parsed from a
 * semicolon-separated string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RiskLevelsIndexModel
{
    //  id
    private int id;

    //  关卡name
    private String riskLevelName;

    //  关卡ID集合
    private List<int> riskLevelIdList = new List<int>();

    public void setId(int _id)
    {
        this.id = _id;
    }

    public int getId()
    {
        return this.id;
    }

    public void setRiskLevelName(String _riskLevelName)
    {
        this.riskLevelName = _riskLevelName;
    }

    public String getRiskLevelName()
    {
        return this.riskLevelName;
    }

    public List<int> getRiskLevelIdList()
    {
        return riskLevelIdList;
    }

    /// <summary>
    /// Appends rather than replaces. "7;8;9" adds 7, 8 and 9, while a string without a semicolon is
    /// parsed as one id. int.Parse throws on an empty or non-numeric part.
    /// </summary>
    public void setRiskLevelIdList(String listStr)
    {
        if (listStr.IndexOf(';') <= 0)
        {
            riskLevelIdList.Add(int.Parse(listStr));
        }
        else
        {
            String[] tempStr = listStr.Split(';');
            for (int i = 0; i < tempStr.Length; i++)
            {
                riskLevelIdList.Add(int.Parse(tempStr[i])); 
            }
        }
    }

}
