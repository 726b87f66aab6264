/// <summary>
/// Contract for unlocking a model: store check, unlock prices as XML or models, then payment.
/// </summary>
public interface UnLockModelRemote
{
    bool IsModelInStore();

    string GetUnLockPriceInXML();

    PriceModel[] GetUnLockPriceModel();

    PriceModel GetProperUnLockPriceModel();

    void PayAndUnlockModel(PriceModelRemote price);
}
