/*
 * Holds one greeting type from config: its id, its type number, the list of greeting value models
 * built from a comma-separated string, and a prize dictionary parsed by setPrize. GreetingPanel
 * reads the prizes of the current type to show and grant them.
 */
using System;
using System.Collections.Generic;
using P31RestKit;
using UnityEngine;

public class GreetingTypeModel
{

    private int id;
    private int type;

    //一个大的邀请函
    private List<GreetingValueModel> greetingValueList = new List<GreetingValueModel>();

    //奖励
    private Dictionary<int, int> prizeDic = new Dictionary<int, int>();

    //id
    public void setId(int outId)
    {
        this.id = outId;
    }
    public int getId()
    {
        return this.id;
    }


    //type
    public void setType(int outType)
    {
        this.type = outType;
    }
    public int getType()
    {
        return this.type;
    }


    //addGreeting
    public void setTypeAndGreetingValueList(int outType, String greetingStr)
    {
        // The type is set even when the string is null, and the existing list is then left
        // unchanged.
        this.type = outType;

        if (greetingStr == null)
        {
            Debug.Log("greeting value is null in GreetingType_Config");
            return;
        }


        string[] greetingValueArr = greetingStr.Split(',');
        // Cleared so a repeated call replaces the list instead of appending.
        greetingValueList.Clear();
        for (int i = 0; i < greetingValueArr.Length; i++)
        {

            // Ids come from position, e.g. "5,9,12" gives ids 1000, 1001, 1002 with GreetingValue
            // 5, 9, 12, so every type reuses the same ids.
            int Id = 1000 + i;//1000 开头是表示 类型的
            GreetingValueModel model = new GreetingValueModel();
            model.Id = Id;
            model.Type = outType;
            model.GreetingValue = int.Parse(greetingValueArr[i]);

            greetingValueList.Add(model);
        }
      

    }

    //add GreetingValueModel
    public List<GreetingValueModel> getGreetingValueModelList()
    {
        // Returns the stored list itself, not a copy.
        return this.greetingValueList;
    }


    //expand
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
            // Same format as the daily quest prizes: "10001,10;10002,20" gives 10001 to 10 and
            // 10002 to 20; Add throws on a repeated id, and prizeDic is never cleared.
            string[] prizeTypeCountStr = prizeStr.Split(';');

            for (int i = 0; i < prizeTypeCountStr.Length; i++)
            {
                string[] prizeZuStr = prizeTypeCountStr[i].Split(',');//prizeStr[0]表示金币或者钻石的类型，prizeStr[1]表示金币或者钻石的数量

                int itemType = int.Parse(prizeZuStr[0]);
                int count = int.Parse(prizeZuStr[1]);

                this.prizeDic.Add(itemType, count);
            }
        }
    }

    public Dictionary<int, int> getPrizeDic()
    {
        return this.prizeDic;
    }



}
