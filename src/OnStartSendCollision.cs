/*
 * Sends an empty CollisionInfo to the EffectSettings found in a parent's subtree once on Start and
 * again each time the object is re-enabled.
 */
using UnityEngine;

public class OnStartSendCollision : MonoBehaviour {

	EffectSettings effectSettings = null;
	/// <summary>
	/// OnEnable runs before Start on the first activation, so this flag stops that first enable
	/// from sending before the settings are found.
	/// </summary>
	bool isInitialized = false;

	void GetEffectSettingsComponent(Transform tr){
		Transform root = null;
		while (true) { 
			if(tr.parent != null){
				root = tr.parent;
				effectSettings = root.GetComponentInChildren<EffectSettings>();
				if (effectSettings == null){
					tr = root.transform;
					GetEffectSettingsComponent(tr);
					}
				return;
				} else {
					break;
				}
			}
		}

	void Start () {
		GetEffectSettingsComponent(this.transform);
		effectSettings.OnCollisionHandler(new CollisionInfo());
		isInitialized = true;
	}

	void OnEnable () {
			if (isInitialized) {
					effectSettings.OnCollisionHandler (new CollisionInfo ());
			}
		}
}
