public class PurchaseValidationRequestData : DataContainer
{
    public PurchaseValidationRequestData()
    {
    }

    public static PurchaseValidationRequestData CreateValidationRequestData(IapProduct product)
    {
#if UNITY_ANDROID
        return new AndroidPurchaseValidationRequestData(product);
#else
        return new IosPurchaseValidationRequestData(product);
#endif
    }
}
