/*
 * Provides a static key-to-text lookup for the current language code and loads its table lazily
 * from a text resource on the first lookup. SetLocalization switches the code, drops the cached
 * table and reloads it at once by reading one entry. A lookup that misses logs the key and returns
 * "ERROR!".
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class Words : MonoBehaviour {
    static string[] words; 
    /// <summary>
    /// Cached table for loc; null means it is not loaded yet.
    /// </summary>
    static Dictionary<string, string> dWords; 

    /// <summary>
    /// Code that selects the resource WORDS/&lt;code&gt;; "undefined" is replaced by EN when the
    /// table loads.
    /// </summary>
    static string loc = "EN";

    /// <summary>
    /// Maps the current code back to a SystemLanguage; any code not listed, including undefined,
    /// gives English.
    /// </summary>
    public static SystemLanguage GetSystemLanguage() {
        switch (loc) {
        case "EN" :
            return SystemLanguage.English;
        case "DE" :
            return SystemLanguage.German;
        case "IT" :
            return SystemLanguage.Italian;
        case "ES" :
            return SystemLanguage.Spanish;
        case "PT" :
            return SystemLanguage.Portuguese;
        case "PL" :
            return SystemLanguage.Polish;
        case "FR" :
            return SystemLanguage.French;
        case "ZH" :
            return SystemLanguage.Chinese;
        case "JA" :
            return SystemLanguage.Japanese;
        case "RU" :
            return SystemLanguage.Russian;
        case "KO" :
            return SystemLanguage.Korean;
        case "TR" :
            return SystemLanguage.Turkish;
        case "DA" :
            return SystemLanguage.Danish;
        case "NB" :
            return SystemLanguage.Norwegian;
        default :
            return SystemLanguage.English;
        }
    }

    public static string GetLocalization() {
        return loc;
    }
    /// <summary>
    /// Loads the table only while dWords is null. If the resource is missing, the empty dictionary
    /// stays cached, so every lookup returns ERROR! until SetLocalization resets it.
    /// </summary>
    public static string GetWords(string key) {
        if (dWords == null) {
            dWords = new Dictionary<string, string>();
            if (loc == "undefined") {
                loc = "EN";
            }
            string fileName = "WORDS/" + loc;
            TextAsset textAsset = (TextAsset) Resources.Load(fileName, typeof(TextAsset));

            if (textAsset != null) {
                // Each line is split on single quotes; piece 1 becomes the key and piece 3 the
                // value. For 'Hello' = 'Hallo' the pieces are empty, Hello, " = ", Hallo, and then
                // whatever follows the last quote, such as a carriage return. Lines with fewer
                // than four pieces, and repeated keys, throw and are skipped, so the first
                // occurrence of a key wins.
                string[] textWords = textAsset.text.Split (new[] { '\n' });
                char [] separatorWord = { '\'' };

                for(int i = 0; i < textWords.Length; i++) {
                    try {
                        dWords.Add(textWords[i].Split(separatorWord)[1], textWords[i].Split(separatorWord)[3]);
                    } catch( Exception e ) {
                    }
                }
            }
        }
        
        try {
            if (dWords.ContainsKey(key)) {
                return dWords[key];
            } else {
                Debug.Log("No translate to key " + key);
                return "ERROR!";
            }
        } catch (Exception e) {
            Debug.Log("Unexcepted error! Can't get translate for " + key);
            return "ERROR!";
        }
    }

    public static string example0;
    /// <summary>
    /// Looks up Hello on every read; assignments are discarded.
    /// </summary>
    public static string example1 {
            get{
                return GetWords("Hello");
            }
            set{
    
            }
    }

    /// <summary>
    /// Clearing dWords first makes the next GetWords call load the table for the new code at once.
    /// </summary>
    public static void SetLocalization(string nLocalization) {
        loc = nLocalization;
        dWords = null;
        example0 = GetWords("Hello");
    }
}
