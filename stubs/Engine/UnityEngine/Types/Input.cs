// Stands in for the Unity engine's Input and KeyCode (written from the game's calls, not Unity's
// source). No device is read: nothing is pressed and axes are 0; as on a phone, the mouse position follows the
// first touch (the first finger reported to the Lean Touch stand-in).
using System;

namespace UnityEngine
{
    public static class Input
    {
        public static Vector3 mousePosition
        {
            get { return Lean.LeanTouch.Fingers.Count > 0 ? (Vector3)Lean.LeanTouch.Fingers[0].ScreenPosition : Vector3.zero; }
        }

        public static float GetAxis(string axisName) { return 0f; }

        public static bool GetMouseButton(int button) { return false; }

        public static bool GetKeyDown(KeyCode key) { return false; }
    }

    public enum KeyCode
    {
        None = 0,
        Backspace = 8,
        Tab = 9,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127
    }
}
