// Stand-in for the visual-effects asset pack's CollisionInfo (global namespace), the event data
// that src/OnStartSendCollision.cs and src/OnRigidbodySendCollision.cs create empty and hand to
// EffectSettings.OnCollisionHandler, and that src/DebuffOnEnemyFromCollision.cs receives.
using System;

public class CollisionInfo : EventArgs
{
}
