/*
 * Runs every registered validation method's coroutine in order and reports one bool to the caller.
 * Validated and ServerError count as passing, and any other result stops the loop and reports
 * false. The method list is filled in Start, so ValidatePurchase depends on Start having run
 * first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class IAPValidationMethod
{
    public IAPValidationResult ValidationResult;
    public abstract IEnumerator ValidatePurchase(IapProduct product);
}

public class IAPValidator : MonoBehaviour
{
    private static IAPValidator instance;
    /// <summary>
    /// Looks up the scene component on first use and caches it; it stays null if the scene has
    /// none.
    /// </summary>
    public static IAPValidator Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<IAPValidator>();
            }
            return instance;
        }
    }

    private List<IAPValidationMethod> validationMethods;

    public void Start()
    {
        validationMethods = new List<IAPValidationMethod>();
        validationMethods.Add(new IAPValidationMethodAlleTro());
        validationMethods.Add(new IAPValidationMethodTangle());
    }

    public void ValidatePurchase(IapProduct product, System.Action<bool> callback)
    {
        StartCoroutine(Validate(product, callback));
    }

    private IEnumerator Validate(IapProduct product, System.Action<bool> callback)
    {
        bool status = true;
        for (int i = 0; i < validationMethods.Count; i++)
        {
            // Waits for the method's coroutine to finish before reading the ValidationResult that
            // the method wrote.
            yield return StartCoroutine(validationMethods[i].ValidatePurchase(product));
            IAPValidationResult result = validationMethods[i].ValidationResult;
            if (result != IAPValidationResult.Validated && result != IAPValidationResult.ServerError)
            {
                status = false;
                break;
            }
        }
        if (callback != null)
        {
            callback(status);
        }
    }
}
