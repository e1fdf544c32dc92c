using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System.Text.RegularExpressions;

public class LocalizationManager
{
	private static Hashtable textTable;

	private static LanguageType currentLanguage;

	public static LanguageType CurrentLanguage
	{
		get
		{
			return currentLanguage;
		}
		set
		{
			currentLanguage = value;
			SaveCurrentLanguage();
		}
	}
	
	public static void LoadSavedLanguage()
	{
		LanguageType language = LoadCurrentLanguage();
		LoadLanguage(language);
	}
	
	public static bool LoadLanguage(LanguageType language)
	{
		CurrentLanguage = language;
		string fileName = LanguagesData.GetDictionaryFileName(language);
		string localizationFile = "Localization/" + fileName;
		
		TextAsset textAsset = (TextAsset) Resources.Load(localizationFile, typeof(TextAsset));

		if (textAsset == null) {
			Debug.LogError(localizationFile + " file not found.");
			return false;
		}

		if (textTable == null) {
			textTable = new Hashtable();
		}
		textTable.Clear();
		
		int lineIndex = 0;

		using (StringReader reader = new StringReader(textAsset.text))
		{
			string line = "";

			while ((line = reader.ReadLine()) != null)
			{
				lineIndex++;
				if (!line.StartsWith("//"))
				{
					parseLine(line, lineIndex);
				}
            }
        }
		
		return true;
	}

    private static void parseLine(string line, int lineIndex)
    {
        if (line == null || line.Length == 0)
        {
            return;
        }

        // Some necessary unescaping
        line = System.Text.RegularExpressions.Regex.Unescape(line);

        string[] separator = { "\",\"" };

        string[] parts = line.Split(separator, System.StringSplitOptions.None);

        if (parts.Length < 2)
        {
            Debug.LogError("Error while parsing translation line #" + lineIndex + ": " + line);
            return;
        } 
            
        // Remove first " from key
        string key = parts[0].Substring(1, parts[0].Length - 1);
        string value = parts[1];

        if (parts.Length == 2)
        {
            // Remove last " from value
            value = value.Substring(0, value.Length - 1);
        }

        textTable[key] = value;
    }

	public static bool IsLanguageLoaded()
	{
		return textTable != null;
	}

	/// <summary>
	/// Get a value from the localized translations, by asking for a given key.
	/// </summary>
	/// <param name="key">The localization key</param>
	/// <returns></returns>
	public static string GetText(string key)
	{
		if (key == string.Empty || HossimSettings.IsTesting) 
		{
			return key;
		}

		// Flag the text as not localized
		if (!IsLanguageLoaded())
		{
			Debug.LogError("Cannot return localized string, language not loaded yet!");
			return "@" + key + "@";
		}

		if (textTable.ContainsKey(key))
		{
			return (string)textTable[key];
		}
		else
		{
			// Flag the text as not localized
			return "@" + key + "@"; 
		}
	}

	/// <summary>
	/// Checks if a localization key exists in the localization table
	/// </summary>
	/// <param name="key">The localization key</param>
	/// <returns></returns>
	public static bool DoesKeyExist(string key)
	{
		return textTable != null && key != null && textTable.ContainsKey (key);
	}

	/// <summary>
	/// Get a list of all the localization keys defined
	/// </summary>
	/// <returns>An array of string localization keys</returns>
	public static string[] GetAllLocalizationKeys() 
	{
		if (textTable == null) {
			LoadLanguage (LanguageType.English);
		}

		string[] result = new string[textTable.Count];
		int counter = 0;
		foreach (string key in textTable.Keys) {
			result [counter++] = key;
		}
		return result;
	}

	/// <summary>
	/// Returns a string of dashes for any size text using StringBuilder for efficiency
	/// </summary>
	private static string MakeTextIntoDashes (string text) {
		StringBuilder sb = new StringBuilder ();
		for (int i = 0; i < text.Length; i++) {
			sb.Append ("-");
		}
		return sb.ToString ();
	}

	/// <summary>
	/// Finds the text in the localization dictionary by its tutorial id and frame id (Tutorial Key containers must be initialized first)
	/// </summary>
	public static string GetTutorialTextKey(int tutorialId, int frameId)
	{
		var tutorialKeys = LocalizationKeys.TutorialKeys;
		if (tutorialKeys.ContainsKey(tutorialId))
		{
			List<string> tutorialFrameKeys = tutorialKeys[tutorialId];
			if (frameId >= 0 && frameId < tutorialFrameKeys.Count)
			{
				return tutorialFrameKeys[frameId];
			}
		}

		Debug.LogError(string.Format("Couldn't find localization key for tutorial {0}, frame {1}", tutorialId, frameId));

		return null;
	}

	public static string GetCurrentLanguageCode()
	{
		return LanguagesData.GetLanguageCode(CurrentLanguage);
	}

	private static LanguageType LoadCurrentLanguage()
	{
		string code = PlayerPrefsManager.GetLanguage();
		if (code != null)
		{
			return LanguagesData.GetLanguageFromCode(code);
		}
		return LanguagesData.GetSystemLanguageType();
	}

	private static void SaveCurrentLanguage()
	{
		string code = LanguagesData.GetLanguageCode(CurrentLanguage);
		PlayerPrefsManager.SetLanguage(code);
	}

}
