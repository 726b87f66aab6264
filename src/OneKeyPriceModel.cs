/// <summary>
/// The value is passed to CaculateProperPriceModel.CaculateByLevel as its code: 100 prices by
/// level, 200 takes the first price.
/// </summary>
public enum OneKeyPriceModel
{
    stepbystep = 100,
    onekey = 200,
}
