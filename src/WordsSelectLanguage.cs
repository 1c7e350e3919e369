/*
 * Chooses the language code for Words once the config parser has loaded project info. Awake
 * records the device language as a two-letter code and registers a callback with
 * WebParseJsonConfig.isParseEnd; the callback passes the project's availableLanguages to SetWords.
 * If the device code is in that list it is used; otherwise EN is set when the list is non-empty.
 * An empty list leaves the Words setting unchanged.
 */
using UnityEngine;
using System.Linq;

public class WordsSelectLanguage : MonoBehaviour {
    public enum Language { System, English, German, Italian, Spanish, Portuguese, Polish, French, Chinese, Japanese, Russian, Korean, Turkish, Indian, Danish, Norwegian, Macedonian, Faroese }

    const string MULTI = "MULTI";
    public Language SelectLanguage;
    /// <summary>
    /// Set by every Awake, so the last instance to wake handles static SetWords calls; if none has
    /// woken, SetWords only logs an error.
    /// </summary>
    static WordsSelectLanguage single;
    private string deviceLocalization = "undefined";
    private SystemLanguage deviceLanguage;

    private void Awake() {
        single = this;
        deviceLanguage = Application.systemLanguage;
        deviceLocalization = ConvertToLocalizationFromLanguage(deviceLanguage);
        // GetProjectInfo is non-null inside this lambda, because queued callbacks fire only after
        // project info has loaded.
        ConfigsParser.WebParseJsonConfig.isParseEnd(() => SetWords(ConfigsParser.WebParseJsonConfig.GetProjectInfo().availableLanguages));
    }

    public static void SetWords(string[] supportedLanguage) {
        if (single == null) {
            Debug.LogError("Add a script \"WordsSelectLanguage.cs\" in start scene!");
        } else {
            single._SetWords(supportedLanguage);
        }
    }

    /// <summary>
    /// Example: device code DE with supported languages EN and RU finds no match, so EN is set. EN
    /// is used as the fallback even when the list does not contain it.
    /// </summary>
    private void _SetWords(string[] supportedLanguage) {
        if (BuildSupportLocalization(deviceLocalization, supportedLanguage)) {
            Words.SetLocalization(deviceLocalization);
        } else {
            if (supportedLanguage.Length > 0) {
                Words.SetLocalization("EN");
            }
        }
    }

    /// <summary>
    /// Exact, case-sensitive match; "undefined" matches only if the list itself contains that
    /// string.
    /// </summary>
    private bool BuildSupportLocalization(string nLocalization, string[] nSupportedLocalization) {
        return nSupportedLocalization.Any(tBuildLocalization => nLocalization == tBuildLocalization);
    }

    /// <summary>
    /// Both Chinese variants share ZH. Any unlisted language gives undefined, which matches only a
    /// list containing that word and which Words maps to EN when it loads a table.
    /// </summary>
    private string ConvertToLocalizationFromLanguage(SystemLanguage sLanguage) {
        switch (sLanguage) {
        case SystemLanguage.English :
            return "EN";
        case SystemLanguage.German :
            return "DE";
        case SystemLanguage.Italian :
            return "IT";
        case SystemLanguage.Spanish :
            return "ES";
        case SystemLanguage.Portuguese :
            return "PT";
        case SystemLanguage.Polish :
            return "PL";
        case SystemLanguage.French :
            return "FR";
        case SystemLanguage.Chinese :
            return "ZH";
        case SystemLanguage.Japanese :
            return "JA";
        case SystemLanguage.Russian :
            return "RU";
        case SystemLanguage.Korean :
            return "KO";
        case SystemLanguage.Turkish :
            return "TR";
        case SystemLanguage.Danish :
            return "DA";
        case SystemLanguage.Norwegian :
            return "NB";
        case SystemLanguage.ChineseSimplified :
            return "ZH";
        case SystemLanguage.ChineseTraditional :
            return "ZH";
        default :
            return "undefined";
        }
    }

    /// <summary>
    /// Maps a language name such as English to its code; names with no case, among them System,
    /// Indian, Macedonian and Faroese from the Language enum, give undefined.
    /// </summary>
    private string ConverToSelectedLocalization(string language) {
        switch (language) {
        case "English" :
            return "EN";
        case "German" :
            return "DE";
        case "Italian" :
            return "IT";
        case "Spanish" :
            return "ES";
        case "Portuguese" :
            return "PT";
        case "Polish" :
            return "PL";
        case "French" :
            return "FR";
        case "Chinese" :
            return "ZH";
        case "Japanese" :
            return "JA";
        case "Russian" :
            return "RU";
        case "Korean" :
            return "KO";
        case "Turkish" :
            return "TR";
        case "Danish" :
            return "DA"; 
        case "Norwegian" :
            return "NB"; 
        default :
            return "undefined";
        }
    }
        
}
