/*
 * Plain data holder with an id, a title and a number; setTitle and setNum write the same fields as
 * the Title and Num properties.
 */
using System;
using UnityEngine;

public class TiaoZiModel
{
    private int id;
    private String title;
    private int num;

    //id
    public int Id
    {
        set { this.id = value; }
        get { return this.id; }
    }

    //Title
    public String Title
    {
        set { this.title = value; }
        get { return this.title; }
    }

    //Num
    public int Num
    {
        set { this.num = value; }
        get { return this.num; }
    }

    //setTitle
    public void setTitle(string _title)
    {
        this.title = _title;
    }

    public void setNum(int _num)
    {
        this.num = _num;
    }
}
