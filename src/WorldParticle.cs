/*
 * Pooled world effect that reports itself finished to VFXManager once its lifetime has run out.
 * Init places and activates the effect with the countdown already armed, since it sets endedEffect
 * to true. Subclasses clear that flag after Init, so their countdown only starts once their motion
 * ends.
 */
using UnityEngine;

public class WorldParticle : MonoPoolObject {

    public WorldVFXType ParticleType;

    protected float timeTillDeath;

    protected bool endedEffect;

    /// <summary>
    /// Seconds to linger after the effect has ended: 10 for large fireworks, 2 otherwise.
    /// </summary>
    protected virtual float LifeTime {
        get {
            if (ParticleType == WorldVFXType.FireworksLarge) {
                return 10;
            }

            return 2;
        }
    }

    protected override void OnAwake() {
        base.OnAwake();
    }

    protected override void OnSleep() {
        base.OnSleep();
    }

    public void Init(WorldVFXType type, Vector3 worldPos) {
        this.ParticleType = type;
        this.transform.position = worldPos;
        this.endedEffect = true;

        this.timeTillDeath = LifeTime;

        this.gameObject.SetActive(true);
    }

    protected virtual void Update() {
        if (endedEffect) {
            if (timeTillDeath > 0) {
                timeTillDeath -= Time.deltaTime;
            }
            else {
                FinishClaim();
            }
        }
    }

    protected virtual void FinishClaim() {
        VFXManager.Instance.WorldParticleFinished(this);
    }
}
