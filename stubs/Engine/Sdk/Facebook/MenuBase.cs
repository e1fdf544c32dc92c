// Stand-in for the Facebook Unity SDK example scenes' MenuBase (Facebook.Unity.Example), the base
// of src/Facebook/Unity/Example/AppRequests.cs, which overrides nothing of it. An example menu
// draws nothing here.
using UnityEngine;

namespace Facebook.Unity.Example
{
    public abstract class MenuBase : MonoBehaviour
    {
    }
}
