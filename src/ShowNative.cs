/*
 * Each time this object is disabled, it closes the big native ad and loads a normal one.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowNative: MonoBehaviour {
	private void OnEnable() {
	}

	private void OnDisable() {
        CytarenSdk.Instance.CloseBigNative();
        CytarenSdk.Instance.LoadBigNativeNormal();
    }
}
