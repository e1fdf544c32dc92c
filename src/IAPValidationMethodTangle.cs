using System.Collections;
using System.Collections.Generic;

public class IAPValidationMethodTangle : IAPValidationMethod
{
    public override IEnumerator ValidatePurchase(IapProduct product)
    {
        IAPValidationResult result = IAPValidationResult.ServerError;
        try
        {
           result = IAPValidationResult.Validated;
        }
        catch
        {
            //if validation, refund, or exception fails, then client should trust server with validation
        }
        ValidationResult = result;
        yield break;
    }
}
