/*
 * Spins the object about its own up axis at 20 degrees per second, scaled by frame time so the
 * speed does not depend on frame rate.
 */
using UnityEngine;

namespace cakeslice
{
    public class Rotate : MonoBehaviour
    {
        float timer;
        const float time = 1f;

        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            transform.Rotate(Vector3.up, Time.deltaTime * 20);
            timer -= Time.deltaTime;
            if (timer < 0)
            {
                timer = time;
            }
        }
    }
}
