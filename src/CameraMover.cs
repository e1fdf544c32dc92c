/*
 * Mouse control for a camera object: holding the left button pans it across the world X–Z plane,
 * and the scroll wheel changes the main camera's orthographic size within set limits.
 */
using UnityEngine;

public class CameraMover : MonoBehaviour
{
    private Vector3 lastMousePos;
    private Vector3 deltaMousePos;

    public float orthographicSizeMin = 0.5f;
    public float orthographicSizeMax = 10;

    public float scrollSpeed = 6;

    public float panSensitivity = 0.5f;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        deltaMousePos = Input.mousePosition - lastMousePos;
        // The last position updates every frame, even with no button held, so pressing the button
        // does not cause a jump.
        lastMousePos = Input.mousePosition;
        if (Input.GetMouseButton(0))
        {
            // Screen X and Y deltas are mixed into diagonal world moves: a rightward drag of 10
            // pixels gives X −14.1 and Z +14.1 before scaling by frame time and sensitivity.
            transform.position += new Vector3(-deltaMousePos.x * 1.41f - deltaMousePos.y * 1.41f, 0, deltaMousePos.x * 1.41f - deltaMousePos.y * 1.41f) * Time.deltaTime * panSensitivity;
        }



        if (Input.GetAxis("Mouse ScrollWheel") > 0f)
        {

            // Scrolling up enlarges the size and so zooms out; each step depends on frame time,
            // not on the scroll amount.
            Camera.main.orthographicSize += Time.deltaTime * scrollSpeed;

        }
        if (Input.GetAxis("Mouse ScrollWheel") < 0f)
        {

            Camera.main.orthographicSize -= Time.deltaTime * scrollSpeed;

        }




        Camera.main.orthographicSize = Mathf.Clamp(Camera.main.orthographicSize, orthographicSizeMin, orthographicSizeMax);
    }


}
