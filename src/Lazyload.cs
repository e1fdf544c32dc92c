/*
 * Keeps GO inactive until TimeDelay seconds after this component is enabled, and hides it again,
 * cancelling any pending show, when this component is disabled.
 */
using UnityEngine;

public class LazyLoad : MonoBehaviour
{
    public GameObject GO;
    public float TimeDelay = 0.3f;

    void Awake()
    {
        GO.SetActive(false);
    }

    void LazyEnable()
    {
        GO.SetActive(true);
    }

    void OnEnable()
    {
        Invoke("LazyEnable", TimeDelay);
    }

    void OnDisable()
    {
        CancelInvoke("LazyEnable");
        GO.SetActive(false);
    }
}
