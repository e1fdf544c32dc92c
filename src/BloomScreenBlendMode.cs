/*
 * Serializable bloom blend choice: Screen is 0, Add is 1.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;

[Serializable]
public enum BloomScreenBlendMode
{
    Screen = 0,
    Add = 1
}
