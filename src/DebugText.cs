/*
 * Each OnGUI pass builds a full-screen rectangle and a top-left, dark blue text style whose size
 * scales with the screen height.
 */
using UnityEngine;

public class DebugText : MonoBehaviour
{

    void Update()
    {

    }

    private void OnGUI()
    {

        int w = Screen.width, h = Screen.height;

        GUIStyle style = new GUIStyle();

        Rect rect = new Rect(0, 0, w, h);

        style.alignment = TextAnchor.UpperLeft;

        // Integer math: a 1080-pixel-high screen gives 1080 * 2 / 80 = 27.
        style.fontSize = h * 2 / 80;

        style.normal.textColor = new Color(0.0f, 0.0f, 0.5f, 1.0f);
    }
}
