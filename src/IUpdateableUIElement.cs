/*
 * UI element advanced by an explicit time step on each call.
 */
using UnityEngine;

public interface IUpdateableUIElement {
    void UpdateStep(float timeDelta);
}
