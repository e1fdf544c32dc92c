/*
 * Each frame, feeds a target's position, by default the main camera, into the sibling SpriteCycle.
 * The x position scrolls the strip scaled by factor.x, and the y position sets this object's local
 * height scaled by factor.y.
 */
using UnityEngine;
[RequireComponent(typeof(SpriteCycle))]
[ExecuteInEditMode]
public class SpriteCycleParallax : MonoBehaviour
{
    public Transform target;
    public Vector2 factor;

    SpriteCycle spriteCicle;

    // Use this for initialization
    void Awake()
    {
        spriteCicle = GetComponent<SpriteCycle>();
    }

    void Start ()
    {
        if (!target && Camera.main)
        {
            target = Camera.main.transform;
        }
    }

    // Update is called once per frame
    void Update ()
    {
        if (target && spriteCicle)
        {
            spriteCicle.position = target.position.x * factor.x;

            Vector3 p = transform.localPosition;
            p.y = target.position.y * factor.y;
            transform.localPosition = p;
        }
    }
}
