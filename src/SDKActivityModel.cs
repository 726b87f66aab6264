/*
 * Plain data object for one SDK activity, read and written through Java-style getters and setters.
 * Type 1 is a gift pack, 2 a recharge and 3 a CDKey. SDKActivityPop divides moeny by 100 before
 * showing it as a price, and it uses the active id as the gift id when claiming.
 */
using System;

public class SDKActivityModel
{
    /// <summary>
    /// 活动ID
    /// </summary>
    private int active_Id;
    /// <summary>
    /// 活动名称
    /// </summary>
    private String active_Name;
    /// <summary>
    /// 描述
    /// </summary>
    private String active_Desc;
    /// <summary>
    /// 类型 1:礼包;2:充值;3:CDKey
    /// </summary>
    private int active_Type;
    /// <summary>
    /// 充值金额
    /// </summary>
    private float moeny;

    private String gift_Code;

    private String pay_Code;

    public int getActive_Id()
    {
        return active_Id;
    }
    public void setActive_Id(int active_Id)
    {
        this.active_Id = active_Id;
    }
    public String getActive_Name()
    {
        return active_Name;
    }
    public void setActive_Name(String active_Name)
    {
        this.active_Name = active_Name;
    }
    public String getActive_Desc()
    {
        return active_Desc;
    }
    public void setActive_Desc(String active_Desc)
    {
        this.active_Desc = active_Desc;
    }
    public int getActive_Type()
    {
        return active_Type;
    }
    public void setActive_Type(int active_Type)
    {
        this.active_Type = active_Type;
    }
    public float getMoeny()
    {
        return moeny;
    }
    public void setMoeny(float moeny)
    {
        this.moeny = moeny;
    }
    public String getGift_Code()
    {
        return gift_Code;
    }
    public void setGift_Code(String gift_Code)
    {
        this.gift_Code = gift_Code;
    }
    public String getPay_Code()
    {
        return pay_Code;
    }
    public void setPay_Code(String pay_Code)
    {
        this.pay_Code = pay_Code;
    }

    /// <summary>
    /// Named toString, not an override of ToString, so string concatenation and Debug.Log of the
    /// object do not use it. It must be called explicitly.
    /// </summary>
    public String toString()
    {
        return "id:" + active_Id + ", name:" + active_Name + ", des:" + active_Desc + ", type:" + active_Type + ", money:" + moeny + ", giftCode:" + gift_Code + ", payCode:" + pay_Code;
    }
}
