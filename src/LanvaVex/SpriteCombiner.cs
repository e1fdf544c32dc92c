/*
 * Component that stores a combined mesh beside a required MeshFilter and MeshRenderer.
 */
using UnityEngine;

namespace LanvaVex
{
    [RequireComponent(typeof (MeshRenderer))]
    [RequireComponent(typeof (MeshFilter))]
    public class SpriteCombiner : MonoBehaviour
    {
        public Mesh CombinedMesh;
    }
}
