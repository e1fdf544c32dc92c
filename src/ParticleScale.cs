/*
 * Grows or shrinks the start size and start speed of the attached particle system by a fraction.
 */
using UnityEngine;

public class ParticleScale : MonoBehaviour
{
    private ParticleSystem _particle;

    public float scaleStep = 0.1f;

    /// <summary>
    /// Gets the particle system attached to the game object
    /// </summary>
    public ParticleSystem particle
    {
        // Looks up the component on first use and caches it. It stays null when no particle system
        // is attached, which both methods check.
        get
        {
            if (_particle == null)
            {
                _particle = GetComponent<ParticleSystem>();
            }

            return _particle;
        }
    }

    /// <summary>
    /// Increases the scale and speed of the particle system by the percentage indicated by mod
    /// </summary>
    /// <param name="mod"></param>
    public void UpdateScale(float mod)
    {
        if (particle == null)
        {
            return;
        }

        // Multiplies by 1 + mod; for example, a size of 2 with mod 0.1 becomes 2.2.
        particle.startSize = particle.startSize + (particle.startSize * mod);
        particle.startSpeed = particle.startSpeed + (particle.startSpeed * mod);
    }

    /// <summary>
    /// Reduces the scale and speed of the particle system by the percentage indicated by mod
    /// </summary>
    /// <param name="mod"></param>
    public void ReduceScale(float mod)
    {
        if (particle == null)
        {
            return;
        }

        // Multiplies by 1 − mod, so it does not exactly reverse UpdateScale: 2.2 with mod 0.1
        // becomes 1.98.
        particle.startSize = particle.startSize - (particle.startSize * mod);
        particle.startSpeed = particle.startSpeed - (particle.startSpeed * mod);
    }
}
