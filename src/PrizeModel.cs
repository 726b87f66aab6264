/*
 * Holds one prize as an item id and an amount. RiskLevelModel.setPrize builds these from config
 * text, and SaveFinishOrNot grants one of them for each star earned.
 */
using UnityEngine;

public class PrizeModel
{
    private int prizeId;
    private int prizeValue;
    public PrizeModel()
    {

    }
    public PrizeModel(int id ,int value)
    {
        this.prizeId = id;
        this.prizeValue = value;
    }
    public int getPrizeId()
    {
        return prizeId;
    }

    public void setPrizeId(int id)
    {
        this.prizeId = id;
    }

    public int getPrizeValue()
    {
        return prizeValue;
    }
    public void setPrizeValue(int value)
    {
        this.prizeValue = value;
    }
}
