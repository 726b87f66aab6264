/// <summary>
/// Contract for a price that checks wealth against it, reports the shortfall, pays, and gives its
/// priority, sprite name and amount.
/// </summary>
public interface PriceModelRemote
{
    bool IsWealthUponPrice();

    int GetMoreWealthNeedToPay();

    void Pay();

    PriceModelPriority GetPriority();

    string GetPriceSpriteName();

    int GetPrice();
}
