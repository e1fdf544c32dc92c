/*
 * Marks a renderer for outlining. On enable it registers with the OutlineEffect of every camera
 * that has one, and on disable it removes itself, so the effects only hold enabled outlines. color
 * and eraseRenderer are per-object settings. It also runs in edit mode, and the Renderer is cached
 * in Awake.
 */
using System.Linq;
using UnityEngine;

namespace cakeslice
{
    [ExecuteInEditMode]
    [RequireComponent(typeof(Renderer))]
    public class Outline : MonoBehaviour
    {
        public int color;

        public bool eraseRenderer;

        [HideInInspector] public int originalLayer;
        [HideInInspector] public Material[] originalMaterials;

        public Renderer Renderer { get; private set; }

        private void Awake()
        {
            Renderer = GetComponent<Renderer>();
        }

        private void OnEnable()
        {
            var outlines = Camera.allCameras
                .AsEnumerable()
                .Select(c => c.GetComponent<OutlineEffect>())
                .Where(e => e != null);

            foreach (var outline in outlines)
            {
                outline.AddOutline(this);
            }
        }

        private void OnDisable()
        {
            var outlines = Camera.allCameras.AsEnumerable().Select(c => c.GetComponent<OutlineEffect>()).Where(e => e != null);
            foreach (var outline in outlines)
            {
                outline.RemoveOutline(this);
            }
        }
    }
}
