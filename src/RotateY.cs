/*
 * Spins its object about the Y axis at one degree per second, keeping the X and Z Euler angles as
 * they are.
 */
using UnityEngine;

[System.Serializable]
public class RotateY : MonoBehaviour
{
    // Use this for initialization
    public virtual void Start()
    {
    }

    // Update is called once per frame
    public virtual void Update()
    {
        var curAngleEuler = transform.rotation.eulerAngles.y;
        // Multiplying by Time.deltaTime ties the speed to elapsed time rather than frame rate;
        // Unity reports eulerAngles.y between 0 and 360, so the angle wraps.
        curAngleEuler += (1*Time.deltaTime);
        
        Quaternion rotation = transform.rotation;
        Vector3 euler = rotation.eulerAngles;
        euler.y = curAngleEuler;
        rotation.eulerAngles = euler;
        transform.rotation = rotation;
    }
    
    public virtual void Main()
    {
    }
}
