/*
 * Each time it is enabled, it asks the SDK to show the bottom big native ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowNative2 : MonoBehaviour
{
    private void OnEnable()
    {
        CytarenSdk.Instance.ShowBigNativeBottom();
    }
}
