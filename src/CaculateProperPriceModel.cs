/*
 * Singleton that picks one PriceModel from a candidate array, either by priority or by the level
 * of the model being upgraded. Both selection methods index the array directly, so an empty array
 * throws.
 */
using System.Xml.Serialization;


public class CaculateProperPriceModel
{
    public static CaculateProperPriceModel _instance;
    
    private CaculateProperPriceModel() { }

    public static CaculateProperPriceModel GetInstance()
    {
        if (_instance == null)
        {
            _instance = new CaculateProperPriceModel();
        }
        return _instance;
    }
    
    /// <summary>
    /// Selection sort by ascending GetPriority that swaps only when a priority is strictly greater,
    /// reordering the caller's array itself. Example: priorities 3,1,2 become 1,3,2 after i=0, then
    /// 1,2,3 after i=1.
    /// </summary>
    private void SortPriorityofPriceModel(ref PriceModel[] prices)
    {
        for (int i = 0; i < prices.Length; i++)
        {
            PriceModelRemote tmp = prices[i];
            
            for (int j = i + 1; j < prices.Length; j++)
	        {
                PriceModelRemote tmp2 = prices[j];
                if (tmp.GetPriority() > tmp2.GetPriority())
                {
                    tmp = prices[j];
                    prices[j] = prices[i];
                    prices[i] = (PriceModel)tmp;
                }
	        }
        }
    }
    
    public PriceModel CaculateByPriority(PriceModel[] priceModel)
    {
        SortPriorityofPriceModel(ref priceModel);

        // ANYBYRMB short-circuits only when it sorted to the front, meaning no other candidate has
        // a lower priority.
        if (priceModel[0] == PriceModel.ANYBYRMB)
            return PriceModel.ANYBYRMB;


        PriceModel tmpPriceModel = null;
        var priority = PriceModelPriority.other;
        // Scans in ascending priority order, and the first price whose IsWealthUponPrice holds
        // wins at once. Otherwise the strictly highest priority above other is kept, with earlier
        // entries winning ties, and null is returned if none exceeds other.
        foreach (var item in priceModel)
        {
            var price = item as PriceModelRemote;

            if (price.IsWealthUponPrice())
            {
                return item;
            }

            if (priority < price.GetPriority())
            {
                priority = price.GetPriority();
                tmpPriceModel = item;  
            }
        }

        return tmpPriceModel;        
    }

    //当okeoCode == 200时，使用特殊等级提升价格，用于新手引导阶段付费策略
    public PriceModel CaculateByLevel(PriceModel[] priceModel, Model modelCanLvlUp, int onekeycode)
    {
        PriceModel tmpPriceModel = null;
        
        string typeName = modelCanLvlUp.GetType().Name;

        if (onekeycode == 200)
        {
            return priceModel[0];
        }

        // The exact runtime type name decides the branch, so a subclass of PetsModel takes the
        // default branch.
        switch (typeName)
        {
            case "PetsModel":
                // CurrentLevel is used as a zero-based index and clamped to the last entry: with
                // three prices, level 1 gives priceModel[1] and level 5 gives priceModel[2].
                if (priceModel.Length > (modelCanLvlUp as PetsModel).CurrentLevel)
                {
                    tmpPriceModel = priceModel[(modelCanLvlUp as PetsModel).CurrentLevel];
                }
                else
                {
                    tmpPriceModel = priceModel[priceModel.Length - 1];
                }
                break;
            default:
                tmpPriceModel = priceModel[0];
                break;
        }
        return tmpPriceModel;
    }
}
