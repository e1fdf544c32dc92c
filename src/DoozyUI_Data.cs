/*
 * ScriptableObject asset, created from the DoozyUI/Data menu, that holds lists of DoozyUI element
 * names, button names and their sounds.
 */
using UnityEngine;
using System.Collections.Generic;
using DoozyUI;

[CreateAssetMenu(fileName = "DoozyUI_Data", menuName = "DoozyUI/Data", order = 1)]
public class DoozyUI_Data : ScriptableObject
{
	public List<UIElement.ElementName> elementNames;

	public List<UIAnimator.SoundDetails> elementSounds;
	public List<UIButton.ButtonName> buttonNames;
	public List<UIButton.ButtonSound> buttonSounds;
}
