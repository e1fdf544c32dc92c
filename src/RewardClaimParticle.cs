/*
 * Pooled UI particle that flies from a screen point toward a target point and, on arrival, bumps
 * the matching on-screen counter before returning to the pool. Init sets the type, amount, start,
 * target and starting velocity, then turns on the per-frame Update. After a short random delay,
 * Update moves the particle and keeps accelerating it toward the target. It stops once the
 * particle is close enough or has passed the target's height. The particle then calls
 * PlayOnParticleHitAnim and FinishClaim in that order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reward claim particle.
/// On init, the particle gets a position, a speed and a direction.
/// It flies toward the target and, when it reaches it, plays the hit animation and returns to the pool.
/// </summary>
public class RewardClaimParticle : MonoPoolObject
{
    /// <summary>
    /// Decides both the fly animation played in Init and which counter PlayOnParticleHitAnim
    /// updates.
    /// </summary>
    public ClaimVFXType claimType;
    public Vector3 target;
    Vector3 coinSpeed;
    float delayStart;
    /// <summary>
    /// Magnitude of the pull toward the target; SetParticleSpeed replaces this default with a
    /// random value on every Init.
    /// </summary>
    float gravityIntensity = 700.0f;
    /// <summary>
    /// Set in SetParticleSpeed from which side of the target the particle starts on, and used by
    /// Update to detect overshooting the target's height.
    /// </summary>
    bool movingDownward = false;
    /// <summary>
    /// Distance in world units below which the particle counts as having reached its target.
    /// </summary>
    float targetTreshold = 40.0f;
    /// <summary>
    /// Amount added to the shown counter when this particle lands, so it should be this particle's
    /// share of the reward.
    /// </summary>
    public int amount = 0;

    Animator animator;

    /// <summary>
    /// Gates Update so the particle only moves between Init and FinishClaim.
    /// </summary>
    private bool initialized = false;

    /// <summary>
    /// Maps each claim type to the animator state played in Init; when an animator exists, a type
    /// missing here makes Init throw KeyNotFoundException.
    /// </summary>
    static readonly Dictionary<ClaimVFXType, string> ClaimParticleAnimNames = new Dictionary<ClaimVFXType, string>
    {
        { ClaimVFXType.Coin, "coin_fly_anim" },
        { ClaimVFXType.Heart, "heart_fly_anim" },
        { ClaimVFXType.Diamond, "diamond_fly_anim" },
        { ClaimVFXType.Star, "star_fly_anim" },
        { ClaimVFXType.RoomStorage, "box_fly" }
    };

    protected override void OnAwake()
    {
        base.OnAwake();

        // Random start delay of 0.05 to 0.35 s, so several particles spawned together leave at
        // slightly different times.
        delayStart = UnityEngine.Random.Range(0.05f, 0.35f);

        if (animator == null)
        {
            animator = GetComponentInChildren<Animator>();
        }

        // Reparents under the shared claim-particle parent while keeping the world position, then
        // enlarges to 1.25 times scale.
        transform.SetParent(VFXManager.Instance.ClaimParticlesParent, true);
        transform.localScale = new Vector3(1.25f, 1.25f, 1.25f);
    }

    public void Init(ClaimVFXType claimType, Vector3 screenPos, Vector3 target, int amount)
    {
        this.claimType = claimType;
        this.amount = amount;

        transform.position = screenPos;
        this.target = target;
        // Must run after position and target are set, because the initial direction is chosen by
        // comparing the two heights.
        SetParticleSpeed();

        gameObject.SetActive(true);

        if (animator != null)
        {
            animator.Play(ClaimParticleAnimNames[this.claimType]);
        }

        // Set last so Update never runs on a half-configured particle.
        initialized = true;
    }

    void SetParticleSpeed() 
    {
        // Random pull strength between 1000 and 1200 gives each particle a slightly different
        // path.
        gravityIntensity = UnityEngine.Random.Range(1000.0f, 1200.0f);

        float yAxisSpeed = 35.0f;
        movingDownward = false;

        // Initial velocity is (35, ±35, 0). For example, a start at y=100 and a target at y=500
        // gives (35, 35, 0) with movingDownward false, so the hit test later fires once y rises
        // above 500.
        if (target.y < transform.position.y) 
        {
			movingDownward = true;
            yAxisSpeed = -yAxisSpeed;
        }

        coinSpeed = new Vector3(35.0f, yAxisSpeed, 0.0f);
    }

    private void Update()
    {
        if (!initialized) { return; }

        // Counts the start delay down with frame time, and only starts moving once it reaches zero
        // or below.
        if (delayStart > 0) 
        {
            delayStart -= Time.deltaTime;

        } else 
        {
            //The particle is moving with a certain speed
            transform.position += (coinSpeed * Time.deltaTime);

            //Adding gravity to the speed along the path from the particle to the target
            coinSpeed += (gravityIntensity * (target - transform.position).normalized * Time.deltaTime);

            // Besides the distance check, crossing the target's height in the direction of travel
            // counts as a hit, so a fast particle that skips past the 40-unit radius in one frame
            // still lands.
            bool hitDownward = movingDownward && transform.position.y < target.y;
            bool hitUpward = !movingDownward && transform.position.y > target.y;

            if (Vector3.Distance(target, transform.position) < targetTreshold || hitDownward || hitUpward)
            {
                PlayOnParticleHitAnim();
                FinishClaim();
            }
        }
    }

    private void FinishClaim()
    {
        // Returns to the pool first, then clears initialized so Update does nothing until the next
        // Init.
        ReturnToPool();
        initialized = false;
    }

    /// <summary>
    /// Coins, diamonds, stars and hearts each add amount to their shown counter and play that
    /// counter's gain animation; RoomStorage only animates the store button and does not use
    /// amount.
    /// </summary>
    private void PlayOnParticleHitAnim() {
        if (claimType == ClaimVFXType.Coin)
        {
            UIController.Instance.MainUIController.AddShownMoney(amount);
            UIController.Instance.MainUIController.ShowMoneyGainIconAnim();
        }
        else if (claimType == ClaimVFXType.Diamond)
        {
            UIController.Instance.MainUIController.AddShownPremiumMoney(amount);
            UIController.Instance.MainUIController.ShowPremiumMoneyGainIconAnim();
        }
        else if (claimType == ClaimVFXType.Star)
        {
            UIController.Instance.MainUIController.AddShownExp(amount);
            UIController.Instance.MainUIController.ShowExpGainIconAnim();
        }
        else if (claimType == ClaimVFXType.Heart)
        {
             UIController.Instance.MainUIController.AddShownRep(amount);
            UIController.Instance.MainUIController.ShowRepGainIconAnim();
        }
        else if (claimType == ClaimVFXType.RoomStorage)
        {
            UIController.Instance.MainUIController.ShowMainStoreButtonAnimation();
        }
    }
}
