/*
 * Whenever the linked EffectSettings reports a collision, finds every collider within the effect
 * radius on its layer mask. It puts a copy of the Effect prefab on each of them, attaching it to
 * the first Renderer under the collider. The copy's AddMaterialOnHit then updates the material of
 * the hit object.
 */
using UnityEngine;

public class DebuffOnEnemyFromCollision : MonoBehaviour
{
    public EffectSettings EffectSettings;
    public GameObject Effect;


    void Start ()
    {
        // The handler is attached only in Start, so collision events raised before Start are not
        // seen.
        this.EffectSettings.CollisionEnter += EffectSettings_CollisionEnter;	
	}

    private void EffectSettings_CollisionEnter(object sender, CollisionInfo e)
    {
        if (Effect == null)
        {
            return;
        }

        Collider[] hitColliders = Physics.OverlapSphere(this.transform.position, this.EffectSettings.EffectRadius, EffectSettings.LayerMask);
        foreach (Collider hitCollider in hitColliders)
        {
            Transform enemyChild = hitCollider.transform;
            Renderer renderer = enemyChild.GetComponentInChildren<Renderer>();
            GameObject debuff = Instantiate<GameObject>(Effect);
            debuff.transform.parent = renderer.transform;
            // Zeroing the local position after parenting centres the debuff on the renderer's
            // transform.
            debuff.transform.localPosition = Vector3.zero;
            debuff.GetComponent<AddMaterialOnHit>().UpdateMaterial(hitCollider.transform);
        }
    }

    void Update ()
    {
	
	}
}
