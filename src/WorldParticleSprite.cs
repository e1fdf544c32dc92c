/*
 * Flying sprite effect that accelerates from its spawn point towards a target offset by 0.3 on
 * each axis. Once it arrives or rises past the target's height, its motion ends and it lingers 0.8
 * seconds before the base class reports it finished.
 */
using UnityEngine;

public class WorldParticleSprite : WorldParticle {

    public SpriteRenderer SpriteRenderer;
    public Vector3 target;

    private float gravityIntensity = 10f;
    private float targetTreshold = 0.05f;
    private Vector3 particleSpeed = Vector3.zero;

    protected override float LifeTime {
        get { return 0.8f; }
    }

    protected override void OnAwake() {
        base.OnAwake();
        if (SpriteRenderer == null) {
            SpriteRenderer = GetComponentInChildren<SpriteRenderer>();
        }
    }

    public void Init(WorldVFXType vfxType, Vector3 worldPos, Sprite sprite, float scale = 1f) {
        Init(vfxType, worldPos);
        target = worldPos + new Vector3(0.3f, 0.3f, 0.3f);

        if (SpriteRenderer != null) {
            SpriteRenderer.sprite = sprite;
            // The renderer is scaled to 20 times the requested scale, so scale 0.5 gives 10 on
            // each axis.
            SpriteRenderer.transform.localScale = new Vector3(20, 20, 20) * scale;
        }

        particleSpeed = Vector3.zero;
        endedEffect = false;
    }

    protected override void Update() {
        base.Update();

        if (endedEffect == false) {
            transform.position += particleSpeed * Time.deltaTime;
            // Speed grows by 10 units per second squared along the direction to the target, so the
            // sprite starts still and speeds up.
            particleSpeed += gravityIntensity * (this.target - transform.position).normalized * Time.deltaTime;

            if (Vector3.Distance(target, transform.position) < targetTreshold ||
                transform.position.y > target.y) {
                endedEffect = true;
            }
        }
    }
}
