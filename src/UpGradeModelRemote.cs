/// <summary>
/// Contract for upgrading a model: grade checks, price lookups and payment, where choosing the
/// proper price and paying each have an overload taking a one-key price.
/// </summary>
public interface UpGradeModelRemote
{
    string GetUpGradePriceInXML();

    bool IsModelCanUpGrade();

    bool IsModelTopGrade();

    PriceModel[] GetUpGradePriceModel();

    PriceModel GetProperUpGradePriceModel();

    PriceModel GetProperUpGradePriceModel(OneKeyPriceModel onekeycode);

    void PayAndUpGradeModel(PriceModelRemote price);

    void PayAndUpGradeModel(PriceModelRemote price, OneKeyPriceModel onekeycode);
}
