/*
 * Moves this object back to its parent's origin whenever the linked EffectSettings raises
 * EffectDeactivated, subscribing once in Start.
 */
using UnityEngine;

public class ResetPositionOnDiactivated : MonoBehaviour {

    public EffectSettings EffectSettings;

    // Event functions

    private void Start() {
        this.EffectSettings.EffectDeactivated += new System.EventHandler(this.EffectSettings_EffectDeactivated);
    }

    private void EffectSettings_EffectDeactivated(object sender, System.EventArgs e) {
        this.transform.localPosition = Vector3.zero;
    }

}
