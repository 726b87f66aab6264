/*
 * Holds one daily quest: config fields (name, description, icon, target total, types and prizes)
 * set through get/set methods, plus saved state (Id, Progress, IsFinish, IsGetPrize) exposed as
 * properties. DailyQuestUI reads IsFinish and IsGetPrize as 0/1 flags and uses getTotal as the
 * progress target. setPrize turns the config prize string into an item-id to count dictionary.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DailyQusetModel
{

    #region  --------  config  --------
    private string name;
    private string desc;
    private string icon;
    private int total;
    
    

    /// <summary>
    /// Default types until the config loader calls the setters.
    /// </summary>
    private DailyQuestType bigType = DailyQuestType.AccumulateType;
    private DailyQuestType smallType = DailyQuestType.AccumulateType_GoldCoin;

    private Dictionary<int, int> prizeDic = new Dictionary<int, int>();

    #region  --------  Get Set  --------
    public void setBigType(DailyQuestType type)
    {
        this.bigType = type;
    }
    public DailyQuestType getBigType()
    {
        return this.bigType;
    }
    public void setSmallType(DailyQuestType type)
    {
        this.smallType = type;
    }
    public DailyQuestType getSmallType()
    {
        return this.smallType;
    }


    public void setName(string outName)
    {
        this.name = outName;
    }
    public string getName()
    {
        return this.name;
    }

    public void setDesc(string outDesc)
    {
        this.desc = outDesc;
    }
    public string getDesc()
    {
        return this.desc;
    }

    public void setIcon(string outIcon)
    {
        this.icon = outIcon;
    }
    public string getIcon()
    {
        return this.icon;
    }

    public void setTotal(int outTotal)
    {
        this.total = outTotal;
    }
    public int getTotal()
    {
        return this.total;
    }

    //10001,10;10002,20 前面的是ItemType ,后面是 数量
    public void setPrize(string prizeStr)
    {
        //都是金币的话那么前面没有';'
        if (prizeStr.IndexOf(';') == 0)
        {
            string[] prizeZuStr = prizeStr.Split(',');//prizeStr[0]表示金币或者钻石的类型，prizeStr[1]表示金币或者钻石的数量
            int itemType = int.Parse(prizeZuStr[0]);
            int count = int.Parse(prizeZuStr[1]);
            this.prizeDic.Add(itemType, count);
        }
        else
        {
            // For "10001,10;10002,20" the parts are "10001,10" and "10002,20", giving entries
            // 10001 to 10 and 10002 to 20; "10001,10" alone yields one entry.
            string[] prizeTypeCountStr = prizeStr.Split(';');
            for (int i = 0; i < prizeTypeCountStr.Length; i++)
            {
                string[] prizeZuStr = prizeTypeCountStr[i].Split(',');//prizeStr[0]表示金币或者钻石的类型，prizeStr[1]表示金币或者钻石的数量

                int itemType = int.Parse(prizeZuStr[0]);
                int count = int.Parse(prizeZuStr[1]);

                // Dictionary.Add throws on a repeated item id, and prizeDic is never cleared, so a
                // second setPrize with the same ids also throws.
                this.prizeDic.Add(itemType, count);
            }
        }
    }

    public Dictionary<int, int> getPrizeDic()
    {
        // Returns the stored dictionary itself, so callers share and can change it.
        return this.prizeDic;
    }

    #endregion
    #endregion

    #region  --------  Save  --------
    int id;
    int progress;
    int isFinish;
    int isGetPrize;

    public int Id
    {
        set { this.id = value; }
        get { return this.id; }
    }
    public int Progress
    {
        set { this.progress = value; }
        get { return this.progress; }
    }

    public int IsFinish
    {
        set { this.isFinish = value; }
        get { return this.isFinish; }
    }
    public int IsGetPrize
    {
        set { this.isGetPrize = value; }
        get { return this.isGetPrize; }
    }

    #endregion

}
