/*
 * Exposes three UnityEvents, set in the Inspector, for tutorial start, end and frame entry; Unity
 * adds a TutorialMasterScript to the same GameObject if it is missing.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

[Serializable]
[RequireComponent(typeof(TutorialMasterScript))]
[AddComponentMenu("Tutorial Master/ Tutorial Master Events System")]
public class TutorialMasterEventsSystem : MonoBehaviour
{
    public UnityEvent OnTutorialStart;
    public UnityEvent OnTutorialEnd;
    public UnityEvent OnFrameEnter;
}
