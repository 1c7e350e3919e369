/*
 * Fills in localized label text once, in Awake, using a Words.GetWords key chosen by the object's
 * name. Objects whose names are not listed keep their label unchanged.
 */
using System.Collections.Generic;

public class UITranslate : UnityEngine.MonoBehaviour {
    static Dictionary<string, int> dt = new Dictionary<string, int>();
void  Awake (){
	

	
	// For any system language other than English or Russian, the label takes its font from a
	// GUIText on the same object. Such objects therefore need that component, or the font lookup
	// fails.
	if (UnityEngine.Application.systemLanguage != UnityEngine.SystemLanguage.English && UnityEngine.Application.systemLanguage != UnityEngine.SystemLanguage.Russian)
	{
		GetComponent<UILabel>().trueTypeFont = GetComponent<UnityEngine.GUIText>().font;
	}


	// The match is on the exact, case-sensitive object name; for example "pauseLabel" gets the key
	// pause, while a "PauseLabel" would be left as is.
	switch (gameObject.name) {
	
		case "SettingsLabel":
        gameObject.GetComponent<UILabel>().text = Words.GetWords("Settings");
		break;

        case "ShopLabel":
        gameObject.GetComponent<UILabel>().text = Words.GetWords("shop");
        break;

        case "LevelsLabel":
        gameObject.GetComponent<UILabel>().text = Words.GetWords("levelselect");
        break;

        case "TLevelLabel":
        gameObject.GetComponent<UILabel>().text = Words.GetWords("tutorialPlay");
        break;

        case "PLevelLabel":
        gameObject.GetComponent<UILabel>().text = Words.GetWords("play");
        break;

        // All five danger labels share the single key isDanger.
        case "DangerLabel1": 
        gameObject.GetComponent<UILabel>().text = Words.GetWords("isDanger");
        break;
        
        case "DangerLabel2": 
        gameObject.GetComponent<UILabel>().text = Words.GetWords("isDanger");
        break;
        
        case "DangerLabel3": 
        gameObject.GetComponent<UILabel>().text = Words.GetWords("isDanger");
        break;
        
        case "DangerLabel4": 
        gameObject.GetComponent<UILabel>().text = Words.GetWords("isDanger");
        break;
        
        case "DangerLabel5": 
        gameObject.GetComponent<UILabel>().text = Words.GetWords("isDanger");
        break;

        case "pauseLabel":
        gameObject.GetComponent<UILabel>().text = Words.GetWords("pause");
        break;

        case "tryLabel":
        gameObject.GetComponent<UILabel>().text = Words.GetWords("goFishing");
        break;

        case "tryAgainLabel":
        gameObject.GetComponent<UILabel>().text = Words.GetWords("tryAgain");
        break;

        case "SwipeLabel":
        gameObject.GetComponent<UILabel>().text = Words.GetWords("swipe");
        break;

        case "TapLabel":
        gameObject.GetComponent<UILabel>().text = Words.GetWords("tap");
        break;

        case "buyLabel":
        gameObject.GetComponent<UILabel>().text = Words.GetWords("buy");
        break;
   }
	
}
}
