/*
 * Reacts once when RockManager.isFishingGo turns on. FishingDetected latches so later physics
 * steps skip this block, the GoFishingWin banner may be shown, and UIManager.isBack is cleared.
 */
using UnityEngine;

public class Fishing : MonoBehaviour 
{
public static bool FishingDetected=false;
public static bool isShowGoFishingWin;

void FixedUpdate()
 {
    if (RockManager.isFishingGo && FishingDetected ==false )
    {
        FishingDetected=true;
        if(isShowGoFishingWin&&!QuestEventManager.isOverQuest)
        {
        // Slides the banner in over 0.3 s, then after a 2 s delay sends it off to y 4000. Clearing
        // the flag makes it show only once.
        LeanTween.moveLocalY(GameObject.Find("GoFishingWin"), -73f, 0.3f).setEase(LeanTweenType.easeInOutBack);
        LeanTween.moveLocalY(GameObject.Find("GoFishingWin"), 4000f, 0.5f).setEase(LeanTweenType.easeInOutExpo).setDelay(2f);
        isShowGoFishingWin=false;
        }
        UIManager.isBack = false;

    }
 }

}
