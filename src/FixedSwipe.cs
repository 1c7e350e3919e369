/*
 * On press, stores the pointer position in QuestEventManager.mousePos1 and clears swipeComplete.
 * On release, sets swipeComplete so the swipe can be judged elsewhere.
 */
using UnityEngine;

public class FixedSwipe : MonoBehaviour {

 void OnPress(bool isDown)
    {
        if(isDown)
        {
              QuestEventManager.mousePos1 = Input.mousePosition;
              QuestEventManager.swipeComplete =false;
         }
         else
         {
              QuestEventManager.swipeComplete =true;
         }
    }

}
