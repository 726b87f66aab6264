/*
 * Holds one tile-and-item configuration row: ids, scene, tile type, speed, and item-type groups
 * parsed from a text field. setItemTypeList reads a string of semicolon-separated groups, where
 * each group is a single number or several comma-separated numbers. It stores them as an array of
 * integer lists, and getItemTypeList returns that stored array.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Model
{
    public class TileAndItemModel
    {
        private int id;  //对象的ID 编号 从配置表读取
        private int nextId;  //下一个对象的编号
        private int tileType;   
        private List<int>[] itemTypeList;
        /// <summary>
        /// These defaults apply until a setter runs: scene 1 and speed 18.
        /// </summary>
        private int sceneId = 1;
        private int speed = 18; //瓦片的速度

        public int getId()
        {
            return id;
        }

        public void setId(int id)
        {
            this.id = id;
        }

        public int getSceneId()
        {
            return sceneId;
        }

        public void setSceneId(int sceneId)
        {
            this.sceneId = sceneId;
        }

        public int getSpeed()
        {
            return speed;
        }

        public void setSpeed(int speed)
        {
            this.speed = speed;
        }

        public int getNextId()
        {
            return nextId;
        }

        public void setNextId(int nextId)
        {
            this.nextId = nextId;
        }

        public int getTileType()
        {
            return tileType;
        }

        public void setTileType(int tileType)
        {
            this.tileType = tileType;
        }

        public void setItemTypeList(string items)
        {
            // On null or empty input the method returns early and leaves the earlier itemTypeList,
            // or null, in place.
            if (string.IsNullOrEmpty(items))
            {
                Debug.Log("string items is null in TileAndItemModel.setItemTypeList");
                return;
            }
            string[] itemType1 = items.Trim().Split(';');   //以分号分开读取字符串
            if (itemType1 == null || itemType1.Length == 0)
            {
                Debug.Log("string items '分号;' is null in TileAndItemModel.setItemTypeList");
                return;
            }


            int len = itemType1.Length;
            // Only one trailing empty segment is dropped, so "1;2,3;" gives two groups. An empty
            // segment anywhere else is kept and fails to parse.
            if (string.IsNullOrEmpty(itemType1[len - 1]))
            {
                len--;
            }
            itemTypeList = new List<int>[len];    //每段分号之间的编号列表
            for (int i = 0; i < len; i++)   //遍历所有分号之间的字符串
            {
                List<int> itemTypeList1 = new List<int>();

                // IndexOf returns -1 when there is no comma and 0 for a leading comma, so both
                // take this single-number path; with a leading comma, int.Parse fails.
                if (itemType1[i].ToString().IndexOf(',') <= 0)   //不含逗号 只有一个编号
                {
                    // A parse failure is only logged. The group still goes into the array without
                    // that number, so a group can end up empty.
                    try
                    {
                        itemTypeList1.Add(int.Parse(itemType1[i]));
                    }
                    catch (Exception e)
                    {
                        Debug.Log(e.StackTrace);
                        Debug.Log("string items -->" + items);
                        Debug.Log("TileItemError id =" + this.id + "-->" + itemType1[i] + "end");
                    }
                    itemTypeList[i] = itemTypeList1;
                }
                else    //含逗号 则按逗号分开读取多个编号
                {
                    // Example: "4,5" yields [4,5], while "4,,5" logs an error for the empty piece
                    // and also yields [4,5].
                    string[] itemType = itemType1[i].ToString().Split(',');
                    for (int j = 0; j < itemType.Length; j++)
                    {
                        try
                        {
                            itemTypeList1.Add(int.Parse(itemType[j]));  //生成盒子编号
                        }
                        catch (Exception e)
                        {
                            Debug.Log(e.StackTrace);
                            Debug.Log("string items -->" + items);
                            Debug.Log("TileItemError id =" + this.id + "-->" + itemType[j] + "end");
                        }

                    }
                    itemTypeList[i] = itemTypeList1;

                }
            }
        }
        
        public List<int>[] getItemTypeList()
        {
            return itemTypeList;
        }
    }
}
