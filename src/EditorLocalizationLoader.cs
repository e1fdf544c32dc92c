/*
 * Loads the saved language on Awake unless a language is already loaded.
 */
using UnityEngine;

public class EditorLocalizationLoader : MonoBehaviour {
	
	void Awake () {
		if (!LocalizationManager.IsLanguageLoaded())
		{
			LocalizationManager.LoadSavedLanguage();
		}
	}
}
