/*
 * When enabled, it turns on the assigned Loads object and logs a message.
 */
using UnityEngine;

public class ShowLoad : MonoBehaviour
{
    public GameObject Loads;
    void OnEnable()
    {
        Loads.SetActive(true);
        Debug.Log("================LoadsSetActive============Miao256");
    }
}
