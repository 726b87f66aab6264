/*
 * Parses a semicolon-separated list of comma-separated integers into an array of int lists, one
 * list per semicolon group, alongside an id and an isFirst flag. For example, "1,2;3;" gives
 * [[1,2],[3]].
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TransfromItemModel
{
    private int id;
    private int isFirst;
    private List<int>[] itemTypeList;

    public int getId()
    {
        return this.id;
    }

    public void setIsFirst(int id)
    {
        this.isFirst = id;
    }

    public int getIsFirst()
    {
        return this.isFirst;
    }

    public void setId(int id)
    {
        this.id = id;
    }

    public void setItemTypeList(string items)
    {

        // Null or empty input leaves itemTypeList as it was, which is null if it was never set.
        if(string.IsNullOrEmpty(items))
        {
            Debug.Log("string items is null in TileAndItemModel.setItemTypeList");
            return;
        }

        String[] typeStrs = items.Trim().Split(';');

        if(null == typeStrs || typeStrs.Length == 0)
        {
            Debug.Log("string items '分号;' is null in TileAndItemModel.setItemTypeList");
            return;
        }

        int typeStrsLength = typeStrs.Length;

        // Only one trailing empty group is dropped. "1;;" keeps an empty middle group, which
        // becomes an empty list after its parse fails.
        if(string.IsNullOrEmpty(typeStrs[typeStrsLength - 1]))
            typeStrsLength--;

        itemTypeList = new List<int>[typeStrsLength];

        for (int i = 0; i < typeStrsLength; i++)
        {
            List<int> tempList = new List<int>();
            // IndexOf <= 0 also sends a group that starts with a comma, such as ",5", down the
            // single-value path, where the parse fails and leaves the list empty.
            if (typeStrs[i].ToString().IndexOf(',') <= 0)
            {
                // Parse failures are logged and swallowed, so a bad group yields an empty list
                // instead of throwing.
                try
                {
                    tempList.Add(int.Parse(typeStrs[i]));
                }
                catch (Exception e)
                {
                    
                    Debug.Log(e.StackTrace);
                    Debug.Log("string items -->" + items );
                    Debug.Log("TileItemError id =" + id + "-->" + typeStrs[i] + "end");
                }
                    itemTypeList[i] = tempList;
            }
            else
            {
                String[] tempStr = typeStrs[i].ToString().Split(',');

                for (int j = 0; j < tempStr.Length; j++)
                {
                    try
                    {
                        // A bad number inside a comma group is skipped and the others kept, so
                        // "4,x,6" gives [4,6].
                        tempList.Add(int.Parse(tempStr[j]));
                    }
                    catch (Exception e)
                    {
                        Debug.Log(e.StackTrace);
                        Debug.Log("string items -->" + items);
                        Debug.Log("TileItemError id =" + id + "-->" + tempStr[j] + "end");
                    }
                }
                itemTypeList[i] = tempList;
            }
        }
    }

    /// <summary>
    /// Returns the stored array itself, not a copy.
    /// </summary>
    public List<int>[] getItemTypeList()
    {
        return this.itemTypeList;
    }
}
