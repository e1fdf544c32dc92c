// Stand-in for the visual-effects asset pack's FadeInOutShaderFloat component (global namespace),
// whose upper value src/IceOffsetBehaviour.cs sets. It keeps the value; no shader is animated here.
using UnityEngine;

public class FadeInOutShaderFloat : MonoBehaviour
{
    public float MaxFloat = 1f;
}
