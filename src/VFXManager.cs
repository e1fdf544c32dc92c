/*
 * Runs pooled visual effects: reward-claim particles that fly from a screen point to a resource
 * counter, floating number text above world objects, and one pool for each regular world effect
 * type. Init must run before any Create call or Clear, because it builds the pools and the claim
 * target map. In testing mode Init and Clear do nothing, and every Create call returns early
 * through ShouldCreateParticles. Finished world particles come back through WorldParticleFinished,
 * which returns them to their pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class VFXManager : MonoBehaviour
{
    /// <summary>
    /// Number of claim particles the pool wrapper is given as its starting size.
    /// </summary>
    private static readonly int initialClaimParticles = 30;

    private static readonly int initialTextUpParticles = 4;

    /// <summary>
    /// Only the types listed here get a pool in Init; any other WorldVFXType passed to
    /// CreateWorldParticles logs an error instead of spawning.
    /// </summary>
    private static List<WorldVFXType> RegularWorldParticles = new List<WorldVFXType>
        {
            WorldVFXType.StarBlueBlast,
            WorldVFXType.StarBurstGreen,
            WorldVFXType.PatientHeal,
            WorldVFXType.SmokePoof,
            WorldVFXType.DeathSmokePoof,
            WorldVFXType.PatientBoosterNegative,
            WorldVFXType.PatientBoosterPositive,
            WorldVFXType.StarPoof,
            WorldVFXType.WorldSpriteUp,
            WorldVFXType.FireworksLarge
        };

    /// <summary>
    /// Cached by Instance on the first lookup.
    /// </summary>
    private static VFXManager instance;

    private MonoPoolWrapper<RewardClaimParticle> claimParticlePool;

    public Transform GoldClaimParticlesTarget;

    public Transform HeartClaimParticlesTarget;

    public Transform DiamondClaimParticlesTarget;

    public Transform StarClaimParticlesTarget;

    public Transform RoomStorageClaimParticlesTarget;

    /// <summary>
    /// Maps each claim type to the UI transform its particles fly toward; Init builds it from the
    /// five serialized targets.
    /// </summary>
    private Dictionary<ClaimVFXType, Transform> ClaimTransformTargets;

    public Transform ClaimParticlesParent;

    private MonoPoolWrapper<WorldParticleText> worldTextParticlePool;

    /// <summary>
    /// One pool for each listed world effect type that had a prefab in ResourcesManager when Init
    /// ran.
    /// </summary>
    private Dictionary<WorldVFXType, MonoPoolWrapper<WorldParticle>> worldParticlesPools;

    private const int InitialWorldParticles = 3;

    /// <summary>
    /// These pool callbacks only pass the particle on to the default MonoPoolObject awake and sleep
    /// actions.
    /// </summary>
    private System.Action<RewardClaimParticle> OnClaimParticleAwakeAction =
        particle =>
            {
                MonoPoolObject.DefaultAwakeAction(particle);
            };

    private System.Action<RewardClaimParticle> OnClaimParticleSleepAction =
        particle =>
            {
                MonoPoolObject.DefaultSleepAction(particle);
            };

    private System.Action<WorldParticleText> OnWorldTextAwakeAction =
        particle =>
            {
                MonoPoolObject.DefaultAwakeAction(particle);
            };

    private System.Action<WorldParticleText> OnWorldTextSleepAction =
        particle =>
            {
                MonoPoolObject.DefaultSleepAction(particle);
            };

    private System.Action<WorldParticle> OnWorldParticleAwakeAction =
        particle =>
            {
                MonoPoolObject.DefaultAwakeAction(particle);
            };

    private System.Action<WorldParticle> OnWorldParticleSleepAction =
        particle =>
            {
                MonoPoolObject.DefaultSleepAction(particle);
            };

    public static VFXManager Instance
    {
        get
        {
            // Searches the scene only when nothing is cached; the result is stored, so later calls
            // skip the search.
            if (instance == null)
            {
                instance = FindObjectOfType<VFXManager>();
            }

            return instance;
        }
    }

    public void Init()
    {
        if (HossimSettings.IsTesting)
            return;
        ClaimTransformTargets = new Dictionary<ClaimVFXType, Transform>
        {
            { ClaimVFXType.Coin, GoldClaimParticlesTarget },
            { ClaimVFXType.Heart, HeartClaimParticlesTarget },
            { ClaimVFXType.Diamond, DiamondClaimParticlesTarget },
            { ClaimVFXType.Star, StarClaimParticlesTarget },
            { ClaimVFXType.RoomStorage, RoomStorageClaimParticlesTarget }
        };
        var claimVfxPrefab = ResourcesManager.Instance.ClaimParticlePrefab;
        claimParticlePool = new MonoPoolWrapper<RewardClaimParticle>(
            claimVfxPrefab,
            initialClaimParticles,
            OnClaimParticleSleepAction,
            OnClaimParticleAwakeAction);

        var textWorldVfxPrefab = ResourcesManager.Instance.WorldTextUpParticlePrefab;
        worldTextParticlePool = new MonoPoolWrapper<WorldParticleText>(
            textWorldVfxPrefab,
            initialTextUpParticles,
            OnWorldTextSleepAction,
            OnWorldTextAwakeAction);

        // A type whose prefab is missing is skipped rather than given a pool, so
        // CreateWorldParticles reports it as not loaded.
        worldParticlesPools = new Dictionary<WorldVFXType, MonoPoolWrapper<WorldParticle>>();
        for (var i = 0; i < RegularWorldParticles.Count; i++)
        {
            var particleType = RegularWorldParticles[i];
            var particlePrefab = GetWorldParticlesPrefab(particleType);
            if (particlePrefab == null)
            {
                continue;
            }
            worldParticlesPools[particleType] = new MonoPoolWrapper<WorldParticle>(
                particlePrefab,
                InitialWorldParticles,
                OnWorldParticleSleepAction,
                OnWorldParticleAwakeAction);
        }
    }

    /// <summary>
    /// Releases all pooled objects and empties the pool map; it relies on Init having created the
    /// pools.
    /// </summary>
    public void Clear()
    {
        if (HossimSettings.IsTesting)
            return;

        claimParticlePool.ClearPool();
        worldTextParticlePool.ClearPool();

        foreach (WorldVFXType key in worldParticlesPools.Keys)
        {
            if (worldParticlesPools[key] != null)
                worldParticlesPools[key].ClearPool();

        }
        // The map is emptied only after the loop, because removing entries while enumerating its
        // keys would throw.
        worldParticlesPools.Clear();
    }

    /// <summary>
    /// No effects appear in testing mode, while the game loop is not updating, or while
    /// GameStateManager reports a hospital visit.
    /// </summary>
    public bool ShouldCreateParticles()
    {
        return !HossimSettings.IsTesting && GameLoopController.ShouldRunUpdate() && !GameStateManager.IsVisitingHospital;
    }

    public bool ShouldCreateParticlesAtPosition(Vector3 worldPos)
    {
        if (Camera.main == null)
        {
            return false;
        }

        // Viewport coordinates run from 0 to 1 across the screen, so the centre is (0.5, 0.5).
        Vector2 centerVec = Camera.main.WorldToViewportPoint(worldPos);
        // Comparing the squared distance with 0.5 admits a circle that reaches the viewport
        // corners. A corner such as (0, 0) gives 0.25 + 0.25 = 0.5 and passes, while (0.5, -0.3)
        // gives 0.64 and is rejected.
        float mag = (centerVec - new Vector2(0.5f, 0.5f)).sqrMagnitude;
        return mag <= 0.5f;
    }

    private WorldParticle GetWorldParticlesPrefab(WorldVFXType type)
    {
        if (ResourcesManager.Instance.WorldVFXPrefabs.ContainsKey(type))
        {
            return ResourcesManager.Instance.WorldVFXPrefabs[type];
        }
        return null;
    }

    /// <summary>
    /// Takes a particle from the pool for the type and hands it the position; a null from the pool
    /// skips the effect without a message.
    /// </summary>
    public void CreateWorldParticles(Vector3 startPosition, WorldVFXType vfxType)
    {
        if (!ShouldCreateParticles())
        {
            return;
        }

        if (worldParticlesPools.ContainsKey(vfxType))
        {
            WorldParticle particle = worldParticlesPools[vfxType].GetObjectFromPool();
            if (particle != null)
            {
                particle.Init(vfxType, startPosition);
            }
        }
        else
        {
            Debug.LogError("No world particle loaded for type " + vfxType + ". Check if particle is added to RegularWorldParticles list in VFXManager!");
        }
    }

    /// <summary>
    /// Ends a world particle's life by returning it to its pool; null is ignored.
    /// </summary>
    public void WorldParticleFinished(WorldParticle particle)
    {
        if (particle != null)
        {
            particle.ReturnToPool();
        }
    }

    /// <summary>
    /// Follows the same path as CreateWorldParticles for the WorldSpriteUp type, but sets up the
    /// pooled object through its WorldParticleSprite component so the sprite and scale can be
    /// passed.
    /// </summary>
    public void CreateWorldSpriteUpParticle(Vector3 position, Sprite sprite, float scale = 1)
    {
        WorldVFXType vfxType = WorldVFXType.WorldSpriteUp;
        if (!ShouldCreateParticles())
        {
            return;
        }

        if (worldParticlesPools.ContainsKey(vfxType))
        {
            WorldParticle particle = worldParticlesPools[vfxType].GetObjectFromPool();
            if (particle != null)
            {
                var spriteParticle = particle.GetComponent<WorldParticleSprite>( );
                if (spriteParticle != null )
                {
                    spriteParticle.Init(vfxType, position, sprite, scale);
                }
            }
        }
        else
        {
            Debug.LogError("No world particle loaded for type " + vfxType + ". Check if particle is added to RegularWorldParticles list in VFXManager!");
        }
    }

    /// <summary>
    /// Splits a reward amount across several particles that fly to the counter for the claim type,
    /// and the amounts the particles carry add up to the full amount. The claim type must be one of
    /// the five keys in ClaimTransformTargets.
    /// </summary>
    public void CreateClaimParticles(Vector3 startPosition, ClaimVFXType vfxType, int amount, bool worldPos = true)
    {
        if (!ShouldCreateParticles())
        {
            return;
        }

        // position needs to be edited into screen space
        var parsedStartPos = (worldPos) ? Camera.main.WorldToScreenPoint(startPosition) : startPosition;
        // A zero or negative amount gives a count of 0 or less and spawns nothing.
        int particleAmount = GetRandomParticlesCount(amount);
        if (particleAmount <= 0)
        {
            return;
        }

        // Example: amount 37 with 12 particles gives 3 each. The last particle also takes 37 % 12
        // = 1 and carries 4, so the total is 11 × 3 + 4 = 37.
        int amountPerParticle = amount / particleAmount;
        int particleObjectsSpawned = 0;
        for (int i = 0; i < particleAmount; ++i)
        {
            float xOffset = (Random.value - 0.5f) * 50;
            float yOffset = (Random.value - 0.5f) * 50;
            Vector3 parsedObjPos = parsedStartPos + new Vector3(xOffset, yOffset);

            // If the pool yields nothing, spawning stops and the rest of the amount gets no
            // particle.
            RewardClaimParticle particleObj = GetClaimParticleFromPool();
            if (particleObj == null) return;

            var amountForObject = amountPerParticle;
            if (i == particleAmount - 1)
            {
                amountForObject += (amount % particleAmount);
            }
            particleObjectsSpawned += amountForObject;
            particleObj.Init(vfxType, parsedObjPos, ClaimTransformTargets[vfxType].position, amountForObject);
        }
    }

    public RewardClaimParticle GetClaimParticleFromPool()
    {
        return claimParticlePool.GetObjectFromPool();
    }

    /// <summary>
    /// Chooses how many particles to show: one per unit below 10, 10 to 19 for amounts of 10 to 49,
    /// and 22 to 25 for 50 and up, since the integer Random.Range excludes its upper bound. The
    /// final Min keeps the count at or under the amount, so each particle carries at least 1.
    /// </summary>
    private int GetRandomParticlesCount(int amount)
    {
        int minParticles;
        int maxParticles;
        if (amount < 10)
        {
            minParticles = amount;
            maxParticles = amount;
        }
        else if (amount < 50)
        {
            minParticles = 10;
            maxParticles = 20;
        }
        else
        {
            minParticles = 22;
            maxParticles = 26;
        }

        // When min equals max, as for amounts under 10, Random.Range returns that value; for
        // example, 7 gives 7.
        var randomParticleCount = UnityEngine.Random.Range(minParticles, maxParticles);
        return Mathf.Min(amount, randomParticleCount);
    }

    /// <summary>
    /// Shows a floating number at a fixed world point, after an optional delay. Points far outside
    /// the view are rejected before the coroutine starts, and the amount is rounded to an int for
    /// display.
    /// </summary>
    public void CreateWorldTextParticles(Vector3 worldPos, WorldVFXType vfxType, float amount, float delay = 0, float textScale = 1f, float lifetime = 0.5f)
    {
        if (!ShouldCreateParticles() || !ShouldCreateParticlesAtPosition(worldPos))
        {
            return;
        }

        StartCoroutine(DelayedCreateWorldTextParticles(worldPos, vfxType, amount, delay, textScale, lifetime));
    }

    /// <summary>
    /// Works like CreateWorldTextParticles but follows an object: its position is checked now and
    /// read again when the delay ends.
    /// </summary>
    public void CreateWorldTextParticlesAtObject(IInfoObject infoObj, WorldVFXType vfxType, float amount, float delay = 0, float textScale = 1f, float lifetime = 0.5f)
    {
        if (infoObj == null || !ShouldCreateParticles() || !ShouldCreateParticlesAtPosition(infoObj.GetPosition()))
        {
            return;
        }

        StartCoroutine(DelayedCreateWorldTextParticles(infoObj, vfxType, amount, delay, textScale, lifetime));
    }

    private IEnumerator DelayedCreateWorldTextParticles(Vector3 worldPos, WorldVFXType vfxType, float amount, float delay, float textScale, float lifetime)
    {
        // The coroutine waits only when the delay is positive, so 0 shows the text on the same
        // frame.
        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }

        WorldParticleText particleObj = GetWorldTextParticleFromPool();
        if (particleObj == null) yield break;

        particleObj.Init(vfxType, Mathf.RoundToInt(amount), worldPos, textScale, lifetime);
        yield break;
    }

    private IEnumerator DelayedCreateWorldTextParticles(IInfoObject infoObj, WorldVFXType vfxType, float amount, float delay, float textScale, float lifetime)
    {
        if (infoObj == null)
        {
            yield break;
        }

        if (delay > 0)
        {
            yield return new WaitForSeconds(delay);
        }

        // The checks run again after the delay because the object or camera may have moved, or the
        // game state may have changed, while waiting.
        if (!ShouldCreateParticles() || !ShouldCreateParticlesAtPosition(infoObj.GetPosition()) || infoObj == null)
        {
            yield break;
        }

        WorldParticleText particleObj = GetWorldTextParticleFromPool();
        if (particleObj == null) yield break;

        // The text starts half a unit above the object's position.
        var pos = infoObj.GetPosition() + new Vector3(0, 0.5f, 0);
        particleObj.Init(vfxType, Mathf.RoundToInt(amount), pos, textScale, lifetime);
        yield break;
    }

    public WorldParticleText GetWorldTextParticleFromPool()
    {
        return worldTextParticlePool.GetObjectFromPool();
    }
}
