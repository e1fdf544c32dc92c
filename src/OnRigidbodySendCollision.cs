/*
 * Finds an EffectSettings in a parent's subtree when it starts, then forwards every physics
 * collision to it as an empty CollisionInfo.
 */
using UnityEngine;

public class OnRigidbodySendCollision : MonoBehaviour {
	EffectSettings effectSettings = null;

	/// <summary>
	/// Climbs one parent per recursive call until some parent's subtree holds an EffectSettings or
	/// the root is reached.
	/// </summary>
	void GetEffectSettingsComponent(Transform tr){
		Transform root = null;
		while (true) { 
			if(tr.parent != null){
				root = tr.parent;
				// Searches the parent and all of its descendants, so a component on a sibling also
				// counts.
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
	// Use this for initialization
	void Start() {
		GetEffectSettingsComponent(this.transform);
	}

	void OnCollisionEnter (Collision collision)  {
				effectSettings.OnCollisionHandler(new CollisionInfo());
		}

}
