/*
 * Carries one challenge level's data. Config fields are set through get and set methods, while Id,
 * IsUnlock, IsFinish and StarCount hold the player's progress when the object comes from
 * PlayerSession. setPrize parses the prize string into star_PrizeLit, one PrizeModel per star in
 * order. RiskLevelController and RiskLevelPop index that list by star number.
 */
using System.Collections.Generic;
using UnityEngine;

public class RiskLevelModel
{
    public int Id { get; set; }

    private int nextId;

    /// <summary>
    /// IsFinish and IsUnlock work as flags where 1 means set, and RiskLevelMap checks IsUnlock == 1
    /// and IsFinish == 0.
    /// </summary>
    public int IsFinish { get; set; }

    public int IsUnlock { get; set; }

    public int StarCount { get; set; }

    private int riskLevelType;

    private string riskLevelName;

    private int star_One;
    private List<PrizeModel> star_PrizeLit = new List<PrizeModel>();

    private int star_Two;

    private int star_Three;

    private int startTileCount;
    private int endTileCount;
    private int tileAndItemId;
    private int bossId;
    private string beginStr;
    private string endStr;

    /// <summary>
    /// Takes the last two decimal digits of Id, so Id 1203 gives 3.
    /// </summary>
    public int GetLevelIndex()
    {
        return Id % 100;
    }

    public int getNextId()
    {
        return nextId;
    }

    public void setNextId(int nextId)
    {
        this.nextId = nextId;
    }

    public string getRiskLevelName()
    {
        return riskLevelName;
    }

    public void setRiskLevelName(string riskLevelName)
    {
        this.riskLevelName = riskLevelName;
    }

    public int getStar_One()
    {
        return star_One;
    }

    public void setStar_One(int star_One)
    {
        this.star_One = star_One;
    }

    public int getStar_Two()
    {
        return star_Two;
    }

    public void setStar_Two(int star_Two)
    {
        this.star_Two = star_Two;
    }

    public int getStar_Three()
    {
        return star_Three;
    }

    public void setStar_Three(int star_Three)
    {
        this.star_Three = star_Three;
    }

    public int getStartTileCount()
    {
        return startTileCount;
    }

    public void setStartTileCount(int startTileCount)
    {
        this.startTileCount = startTileCount;
    }

    public int getEndTileCount()
    {
        return endTileCount;
    }

    public void setEndTileCount(int endTileCount)
    {
        this.endTileCount = endTileCount;
    }

    public int getRiskLevelType()
    {
        return riskLevelType;
    }

    public void setRiskLevelType(int riskLevelType)
    {
        this.riskLevelType = riskLevelType;
    }

    public int getTileAndItemId()
    {
        return tileAndItemId;
    }

    public void setTileAndItemId(int tileAndItemId)
    {
        this.tileAndItemId = tileAndItemId;
    }

    public int getBossId()
    {
        return bossId;
    }

    public void setBossId(int bossId)
    {
        this.bossId = bossId;
    }

    public void setBeginStr(string str)
    {
        this.beginStr = str;
    }

    public string getBeginStr()
    {
        return beginStr;
    }

    public void setEndStr(string str)
    {
        this.endStr = str;
    }

    public string getEndStr()
    {
        return endStr;
    }

    //10,2;11,4;
    public void setPrize(string str)
    {
        // The whole string is rejected if it has no ';' or starts with one, so a single prize must
        // still end in ';'. Parts without a ',' after their first character are logged and
        // skipped. For "10,2;11,4;" this adds (10,2) and (11,4), then logs the empty part after
        // the last ';'. int.Parse throws on non-numeric text, and each call appends to the
        // existing list.
        if (str.IndexOf(';') <= 0)
        {
            Debug.Log("error in risklevel config");
            return;
        }
        string[] maals = str.Split(';');
        for (int i = 0; i < maals.Length; i++)
        {
            if (maals[i].IndexOf(',') <= 0)
            {
                Debug.Log("error in risklevel config");
                continue;
            }
            string[] maala = maals[i].Split(',');
            int idd = int.Parse(maala[0]);
            int valuue = int.Parse(maala[1]);
            star_PrizeLit.Add(new PrizeModel(idd, valuue));

        }
    }

    /// <summary>
    /// Returns the live list, not a copy.
    /// </summary>
    public List<PrizeModel> getPrize()
    {
        return star_PrizeLit;
    }
}
