/*
 * Maps each art code to its sprite for the current language. The table is filled once when the
 * component wakes, and lookups are served from it. Each sprite name is the language code plus the
 * fixed name below, looked up in one atlas loaded from Resources.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.U2D;

public class ArtLocalizationManager : MonoBehaviour
{
    /// <summary>
    /// Every code except NONE needs an entry here, or the indexer in LoadCurrentLanguageArt throws.
    /// </summary>
    static Dictionary<LocalizedArtCode, string> LocalizedArtNames = new Dictionary<LocalizedArtCode, string>()
    {
        { LocalizedArtCode.LevelUp, "level_up" },
		{ LocalizedArtCode.GreatJob, "great_job" },
		{ LocalizedArtCode.QuestComplete, "quest_complete" }
    };

    static Dictionary<LocalizedArtCode, Sprite> LocalizedArt;

    void Awake()
    {
        LoadCurrentLanguageArt();
    }

    static void LoadCurrentLanguageArt()
    {
        var currentLanguage = LocalizationManager.CurrentLanguage;
        var atlasPath = "sprite_atlases/localization";
        var currentLanguageAtlas = Resources.Load<SpriteAtlas>(atlasPath);

        LocalizedArt = new Dictionary<LocalizedArtCode, Sprite>();
        foreach (var e in EnumUtil.GetValues<LocalizedArtCode>())
        {
            if (e == LocalizedArtCode.NONE)
            {
                continue;
            }

            // For a language code "en" and LevelUp this gives "en_level_up".
            var spriteName = LocalizationManager.GetCurrentLanguageCode() + "_" + LocalizedArtNames[e];
            var localizedSprite = currentLanguageAtlas.GetSprite(spriteName);

            if (localizedSprite != null)
            {
                LocalizedArt[e] = localizedSprite;
            }
            else
            {
                Debug.Log("could not find art with name " + spriteName + " for code " + e);
            }
        }
    }

    /// <summary>
    /// Returns null for codes whose sprite was not found. LoadCurrentLanguageArt must have run
    /// first, because the table starts out null.
    /// </summary>
    public static Sprite GetLocalizedSprite(LocalizedArtCode artCode)
    {
        if (LocalizedArt.ContainsKey(artCode))
        {
            return LocalizedArt[artCode];
        }

        return null;
    }
}
