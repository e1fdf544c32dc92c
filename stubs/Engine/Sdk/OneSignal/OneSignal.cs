// Stand-in for the OneSignal push-notification Unity SDK (global class OneSignal), the base class
// of src/GameThrive.cs. src/ calls none of its members; push notifications are not sent here.
using UnityEngine;

public class OneSignal : MonoBehaviour
{
}
