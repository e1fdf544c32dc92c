// Stands in for the Unity engine's Camera (written from the game's calls, not Unity's source).
// It draws nothing; it holds its settings and does the screen/viewport/world conversions for a
// screen of Screen.width x Screen.height pixels.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public int cullingMask { get; set; } = -1;

        /// <summary>
        /// This is always the full screen, because the camera has no viewport rect here; in Unity,
        /// pixelWidth and pixelHeight shrink with the camera's rect.
        /// </summary>
        int pixelWidth { get { return Screen.width; } }
        int pixelHeight { get { return Screen.height; } }
        public float aspect { get { return (float)pixelWidth / pixelHeight; } }

        static IEnumerable<Camera> LiveCameras()
        {
            foreach (Camera c in Object.FindObjectsOfType<Camera>())
            {
                if (c != null && c.isActiveAndEnabled) yield return c;
            }
        }

        // The first enabled camera tagged MainCamera, else the first enabled camera.
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (Camera c in LiveCameras())
                {
                    if (c.gameObject.tag == "MainCamera") return c;
                    if (first == null) first = c;
                }
                // Falls back to any live camera when none is tagged MainCamera, where Unity
                // returns null.
                return first;
            }
        }

        public static Camera[] allCameras { get { return new List<Camera>(LiveCameras()).ToArray(); } }

        // Half the height of the view, in world units, at a distance along the view.
        float HalfHeightAt(float distance)
        {
            if (orthographic) return orthographicSize;
            return distance * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float w = pixelWidth, h = pixelHeight;
            float half = HalfHeightAt(position.z);
            Vector3 local = new Vector3(
                (position.x / w * 2f - 1f) * half * aspect,
                (position.y / h * 2f - 1f) * half,
                position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float half = HalfHeightAt(local.z);
            if (half == 0f) return new Vector3(pixelWidth * 0.5f, pixelHeight * 0.5f, local.z);
            return new Vector3(
                (local.x / (half * aspect) + 1f) * 0.5f * pixelWidth,
                (local.y / half + 1f) * 0.5f * pixelHeight,
                local.z);
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            return ScreenToViewportPoint(WorldToScreenPoint(position));
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            return new Vector3(position.x * pixelWidth, position.y * pixelHeight, position.z);
        }

        Vector3 ScreenToViewportPoint(Vector3 position)
        {
            return new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            if (orthographic) return new Ray(origin, transform.rotation * Vector3.forward);
            return new Ray(origin, origin - transform.position);
        }
    }
}
