/*
 * Its enable and disable handlers are empty, so toggling has no effect.
 */
using UnityEngine;

public class ShowBanner2 : MonoBehaviour {
    private void OnEnable() {
    }

    private void OnDisable() {
    }
}
