// Stand-in for the visual-effects asset pack's AddMaterialOnHit component (global namespace),
// which src/DebuffOnEnemyFromCollision.cs tells the hit object through UpdateMaterial(Transform).
// It keeps the hit object as the one it decorates; nothing is drawn here.
using UnityEngine;

public class AddMaterialOnHit : MonoBehaviour
{
    public Transform HitTransform { get; private set; }

    public void UpdateMaterial(Transform hitTransform)
    {
        HitTransform = hitTransform;
    }
}
