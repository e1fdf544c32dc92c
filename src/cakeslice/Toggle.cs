/*
 * Each press of K flips whether this object's Outline component is enabled, switching its
 * highlight on or off.
 */
using UnityEngine;

namespace cakeslice
{
    public class Toggle : MonoBehaviour
    {

        // Use this for initialization
        void Start()
        {

        }

        // Update is called once per frame
        void Update()
        {
            if (Input.GetKeyDown(KeyCode.K))
            {
                GetComponent<Outline>().enabled = !GetComponent<Outline>().enabled;
            }
        }
    }
}
