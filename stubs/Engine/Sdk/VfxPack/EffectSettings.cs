// Stand-in for the visual-effects asset pack's EffectSettings component (global namespace),
// written from src/DebuffOnEnemyFromCollision.cs, src/ResetPositionOnDiactivated.cs,
// src/OnStartSendCollision.cs and src/OnRigidbodySendCollision.cs: the effect's radius and target
// layers, a collision entry that raises CollisionEnter, and EffectDeactivated raised when the
// effect's object is switched off.
using System;
using UnityEngine;

public class EffectSettings : MonoBehaviour
{
    public float EffectRadius;

    public LayerMask LayerMask = -1;

    public event EventHandler<CollisionInfo> CollisionEnter;

    public event EventHandler EffectDeactivated;

    public void OnCollisionHandler(CollisionInfo e)
    {
        EventHandler<CollisionInfo> handler = CollisionEnter;
        if (handler != null)
        {
            handler(this, e);
        }
    }

    void OnDisable()
    {
        EventHandler handler = EffectDeactivated;
        if (handler != null)
        {
            handler(this, EventArgs.Empty);
        }
    }
}
