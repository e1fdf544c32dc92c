/*
 * A static table of supported languages, each keyed by LanguageType with a localization key for
 * its display name, a language code, and a localization file name. Lookups by LanguageType fall
 * back to the English entry for any type not in the table. The code and system-language lookups
 * likewise return English when nothing matches.
 */
using System.Collections.Generic;
using UnityEngine;

public class LanguagesData
{
    public LanguagesData()
    {

    }

    /// <summary>
    /// LanguageName holds a localization key, not display text; GetLanguageLocalizedName translates
    /// it through LocalizationManager. The constructor's dictionaryFileName is stored as
    /// LocalizationFileName.
    /// </summary>
    public class LanguageSpecs
    {
        public string LanguageName;
        public string LanguageCode;
        public string LocalizationFileName;

        public LanguageSpecs(string languageName, string languageCode, string dictionaryFileName)
        {
            LanguageName = languageName;
            LanguageCode = languageCode;
            LocalizationFileName = dictionaryFileName;
        }
    }

    // NOTE: Extend here to add more language support.
    private static Dictionary<LanguageType, LanguageSpecs> DefinedLanguages = new Dictionary<LanguageType, LanguageSpecs>
    {
        { LanguageType.French, new LanguageSpecs("LANGUAGE_NAME_FRENCH", "fr", "french_csv") },
        { LanguageType.German, new LanguageSpecs("LANGUAGE_NAME_GERMAN", "de", "german_csv") },
        { LanguageType.Italian, new LanguageSpecs("LANGUAGE_NAME_ITALIAN", "it", "italian_csv") },
        { LanguageType.Spanish, new LanguageSpecs("LANGUAGE_NAME_SPANISH", "es", "spanish_csv") },
        { LanguageType.Russian, new LanguageSpecs("LANGUAGE_NAME_RUSSIAN", "ru", "russian_csv") },
        { LanguageType.ChineseSimplified, new LanguageSpecs("LANGUAGE_NAME_CHINESE_SIMPLIFIED", "zh_hans", "simplified_chinese_csv") },
        { LanguageType.English, new LanguageSpecs("LANGUAGE_NAME_ENGLISH", "en", "english_csv") },
        { LanguageType.Portuguese, new LanguageSpecs("LANGUAGE_NAME_BRAZILIAN_PORTUGESE", "pt_BR", "brazilian_portugese_csv") },
        { LanguageType.Indonesian, new LanguageSpecs("LANGUAGE_NAME_INDONESIAN", "id", "indonesian_csv") },
        { LanguageType.Japanese, new LanguageSpecs("LANGUAGE_NAME_JAPANESE", "ja", "japanese_csv") },
        { LanguageType.Korean, new LanguageSpecs("LANGUAGE_NAME_KOREAN", "ko", "korean_csv") },
    };

    /// <summary>
    /// Falls back to the English entry, so the public getters below get a result for any
    /// LanguageType as long as English stays in the table.
    /// </summary>
    private static LanguageSpecs GetLanguageSpecs(LanguageType language)
    {
        if (DefinedLanguages.ContainsKey(language))
            return LanguagesData.DefinedLanguages[language];
        else
            return DefinedLanguages[LanguageType.English];
    }

    public static string GetDictionaryFileName(LanguageType language)
    {
        return GetLanguageSpecs(language).LocalizationFileName;
    }

    public static string GetLanguageLocalizedName(LanguageType language)
    {
        return LocalizationManager.GetText(GetLanguageSpecs(language).LanguageName);
    }

    public static string GetLanguageCode(LanguageType language)
    {
        return GetLanguageSpecs(language).LanguageCode;
    }

    /// <summary>
    /// Matches codes exactly with string.Compare, which is case-sensitive, so "FR" does not match
    /// "fr" and returns English. Null and unknown codes also return English. Codes are unique in
    /// the table, so at most one entry can match.
    /// </summary>
    public static LanguageType GetLanguageFromCode(string langCode)
    {
        if (langCode == null)
            return LanguageType.English;

        foreach (var kvp in DefinedLanguages)
        {
            string code = kvp.Value.LanguageCode;
            if (string.Compare(code, langCode) == 0)
            {
                return kvp.Key;
            }
        }
        return LanguageType.English;
    }

    public static LanguageType GetSystemLanguageType()
    {
        // Maps Unity's device language onto the supported set. Both Chinese and ChineseSimplified
        // go to simplified Chinese, and any language without a case here, ChineseTraditional
        // included, falls to English.
        SystemLanguage systemLanguage = Application.systemLanguage;

        switch (systemLanguage)
        {
            case SystemLanguage.German:
                return LanguageType.German;
            case SystemLanguage.Spanish:
                return LanguageType.Spanish;
            case SystemLanguage.French:
                return LanguageType.French;
            case SystemLanguage.Italian:
                return LanguageType.Italian;
            case SystemLanguage.Russian:
                return LanguageType.Russian;
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
                return LanguageType.ChineseSimplified;
            case SystemLanguage.Portuguese:
                return LanguageType.Portuguese;
            case SystemLanguage.Indonesian:
                return LanguageType.Indonesian;
            case SystemLanguage.Japanese:
                return LanguageType.Japanese;
            case SystemLanguage.Korean:
                return LanguageType.Korean;
            default:
                return LanguageType.English;
        }
    }
}
