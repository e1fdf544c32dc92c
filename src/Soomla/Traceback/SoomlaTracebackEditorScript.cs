/*
 * Settings store for Traceback: a ScriptableObject singleton loaded from Resources. Its
 * TracebackSettings dictionary mirrors PlayerPrefs entries keyed as
 * "Soomla.Traceback.<prefix>.<key>". Writes go to both stores together. Reads prefer the
 * dictionary, fall back to PlayerPrefs and copy the result back. It also holds shared GUILayout
 * sizing options.
 */
using UnityEngine;

using Soomla;

namespace Soomla.Traceback {
  /// <summary>
  /// The main class for Traceback settings.
  /// This class is also responsible for creating and managing the settings asset.
  /// </summary>
  public class SoomlaTracebackEditorScript : ScriptableObject {
    /// <summary>
    /// The name of the asset containing the settings.
    /// </summary>
    private const string soomlaTracebackSettingsAssetName   = "SoomlaTracebackEditorScript";

    /// <summary>
    /// The path of the settings asset folder.
    /// </summary>
    private const string soomSettingsPath                   = "SoomlaTraceback/Resources";

    /// <summary>
    /// The extension of the asset.
    /// </summary>
    private const string soomSettingsAssetExtension         = ".asset";

	[SerializeField]
	public ObjectDictionary TracebackSettings;

    /// <summary>
    /// Implementation of a singleton pattern to make sure only 1 instace is used.
    /// </summary>
    public static SoomlaTracebackEditorScript Instance {
      get {
		if (instance == null) {
		  // Resources.Load finds assets by name across all Resources folders, without path or
		  // extension.
		  instance = Resources.Load (soomlaTracebackSettingsAssetName) as SoomlaTracebackEditorScript;

		  if (instance == null) {
		    // When no saved asset exists, a fresh in-memory instance is used and kept as the
		    // singleton.
		    instance = ScriptableObject.CreateInstance<SoomlaTracebackEditorScript>();
          }
        }

        return instance;
      }
    }

    public static WWW www;

    private static SoomlaTracebackEditorScript instance;

    public static void DirtyEditor() { }

    public static GUILayoutOption FieldHeight = GUILayout.Height(16);
    public static GUILayoutOption FieldWidth = GUILayout.Width(120);
    public static GUILayoutOption SpaceWidth = GUILayout.Width(24);

    public static GUIContent EmptyContent = new GUIContent(string.Empty);

    public static void SetConfigValue(string prefix, string key, string value){
		PlayerPrefs.SetString("Soomla.Traceback."+prefix+"."+key, value);
		Instance.TracebackSettings["Soomla.Traceback."+prefix+"."+key] = value;
		// Flushes PlayerPrefs to disk right away instead of waiting for the application to quit.
		PlayerPrefs.Save();
    }

    public static string GetConfigValue(string prefix, string key){
      string value;
		// An empty stored string counts as missing, so the lookup falls through to PlayerPrefs.
		if(Instance.TracebackSettings.TryGetValue("Soomla.Traceback."+prefix+"."+key, out value) && value.Length > 0){
        return value;
      }

		// GetString returns an empty string for an absent key, and that empty value is still
		// written back. Example: with nothing stored for prefix "app" and key "k", "" is saved
		// under "Soomla.Traceback.app.k" and the caller gets null.
		value = PlayerPrefs.GetString("Soomla.Traceback."+prefix+"."+key);

		SetConfigValue(prefix, key, value);
		return value.Length > 0 ? value : null;
    }
  }
}
