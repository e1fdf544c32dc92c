/*
 * Pulses the alpha of the first outline colour on this object's OutlineEffect down to 0 and back
 * to 1. It moves one unit per second, giving a two-second cycle, and pushes the change to the
 * effect's materials every frame.
 */
using UnityEngine;

namespace cakeslice
{
    public class OutlineAnimation : MonoBehaviour
    {
        /// <summary>
        /// Starting at false means the first half-cycle fades out.
        /// </summary>
        private bool pingPong = false;

        void Start()
        {
        }

        void Update()
        {
            Color c = GetComponent<OutlineEffect>().lineColor0;

            if(pingPong)
            {
                c.a += Time.deltaTime;

                if(c.a >= 1.0f)
                {
                    pingPong = false;
                }
            }
            else
            {
                c.a -= Time.deltaTime;

                if(c.a <= 0.0f)
                {
                    pingPong = true;
                }
            }

            c.a = Mathf.Clamp01(c.a);

            GetComponent<OutlineEffect>().lineColor0 = c;
            GetComponent<OutlineEffect>().UpdateMaterialsPublicProperties();
        }
    }
}
