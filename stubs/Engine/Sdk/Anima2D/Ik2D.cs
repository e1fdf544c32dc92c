// Stand-in for the Anima2D plug-in's Ik2D (namespace Anima2D), which src/Anima2D/IkGroup.cs
// enables or disables and solves through UpdateIK(). No inverse-kinematics chain is set up by
// src/, so solving leaves the bones as they are.
using UnityEngine;

namespace Anima2D
{
    public class Ik2D : MonoBehaviour
    {
        public void UpdateIK()
        {
        }
    }
}
