/*
 * Serializable HDR bloom setting: Auto is 0, On 1, Off 2.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;

[Serializable]
public enum HDRBloomMode
{
    Auto = 0,
    On = 1,
    Off = 2,
}
