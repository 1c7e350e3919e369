/*
 * Runs a timed swipe minigame that starts when the player settles at a fixed height while
 * isEnterQuest is set. Update fades Background in, brings the timer and arrow on screen and
 * schedules a Sec tick every 0.1 s that fills the timer sprite. The swipeControll coroutine,
 * started once in Start, reads the pointer while ticks are pending and compares each swipe with
 * the arrow's random Angle. Five correct swipes attach the box and add 20 pearls, one wrong swipe
 * attaches the boot, and a full timer ends with neither. Each ending fades Background out,
 * re-enables the touch panel and sets isOverQuest and isOverQuestU.
 */
using UnityEngine;
using System.Collections;

public class QuestEventManager : MonoBehaviour {
	public GameObject Background;
	public static bool isQuestEvent = true; //начать квест
	public GameObject mainCamera;
	/// <summary>
	/// Counts Sec ticks; the timer fill is derived from it, so it is zeroed whenever a quest
	/// starts.
	/// </summary>
	public static int seconds;
	public static bool isEnterQuest; //для TweenOnFinished
	public static bool isStartQuest; //когда надо начать квест
	public static bool swipeComplete = true;
	public static bool StartTimer;
	public static bool isOverQuest;
	public static GameObject playerObj;
	private GameObject leftTouchPanel;
	private GameObject boot;
	private GameObject box;

	public static bool isOverQuestU;
	/// <summary>
	/// isYeaaaSwipeAnim and isfailSwipeAnim wait for the player's dip tween; the matching ...0
	/// flags then wait for the return tween before closing the quest. Each flag is cleared by the
	/// branch it triggers, so each stage runs once.
	/// </summary>
	private bool isYeaaaSwipeAnim;
	private bool isfailSwipeAnim;
	private bool isYeaaaSwipeAnim0;
	private bool isfailSwipeAnim0;

	private GameObject timer;
	public static Vector2 mousePos1;
	public static Vector2 mousePos2;
	public GameObject swipe;

	/// <summary>
	/// Set by swipeControll after it slides the arrow off; Update then calls NewPointer once that
	/// slide has finished.
	/// </summary>
	private bool isSwipe;
	private int swipeCount;
	private bool failSwipe;
	/// <summary>
	/// Current arrow rotation in degrees, one of 0, 90, 180 or -90. Quest start does not re-roll
	/// it, so the first arrow of a quest keeps the last rolled value (0 before any roll).
	/// </summary>
	private float Angle;

	void Start () {
		box = GameObject.Find("box");
		boot = GameObject.Find("boot");

		mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		isYeaaaSwipeAnim = false;
		isfailSwipeAnim = false;
		mousePos1 = Vector2.zero;
		mousePos2 = Vector2.zero;
		// The coroutine loops for the component's lifetime and does nothing while no Sec tick is
		// pending.
		StartCoroutine(swipeControll());
		seconds = 0;
		failSwipe = false;
		// Disabled so the fade does not start on its own when the scene loads.
		Background.GetComponent<TweenAlpha>().enabled = false;
		playerObj = GameObject.FindGameObjectWithTag("Player");
		leftTouchPanel = GameObject.Find("leftPanel");
		timer = GameObject.Find("Timer");
	}

	void Sec(){
		seconds++;
		// Fill grows by 0.019 per tick: 52 ticks give 0.988 and 53 give 1.007, so roughly 53 ticks
		// of at least 0.1 s each pass before the timer is full.
		timer.transform.FindChild("TimerProgress").GetComponent<UISprite>().fillAmount = seconds*0.019f;
	}

	
	void Update () {
		if (Application.loadedLevelName == "TutorialLevel") {
			// Tutorial entry needs the player at or above y = -7.27, while BaseLevel below needs
			// exactly -36.55. The ending tweens return the player to these heights, and clearing
			// isEnterQuest here is what keeps the quest from starting again then.
			if (playerObj.transform.localPosition.y >= -7.27f && !LeanTween.isTweening(playerObj) && isEnterQuest){
				Background.GetComponent<TweenAlpha>().PlayForward();
				isEnterQuest = false;
				isStartQuest = true;
			}
		}
		if (Application.loadedLevelName == "BaseLevel") {
			if (playerObj.transform.localPosition.y == -36.55f && !LeanTween.isTweening(playerObj) && isEnterQuest){
				Background.GetComponent<TweenAlpha>().PlayForward();
				isEnterQuest = false;
				isStartQuest = true;
			}
		}

		// Runs for a single frame: it disables the left panel collider, brings timer and arrow in,
		// zeroes the counters and hands over to StartTimer.
		if (isStartQuest){
			leftTouchPanel.GetComponent<BoxCollider>().enabled = false;
			LeanTween.moveLocalY(timer, -70.39f, 0.4f).setEase(LeanTweenType.easeInOutQuad);
			timer.transform.FindChild("TimerProgress").GetComponent<UISprite>().fillAmount = 0;
			swipe.GetComponent<UISprite>().spriteName = "arrow1";
			LeanTween.moveLocalX(GameObject.Find("Swipe"), 0, 0.2f).setEase(LeanTweenType.linear);
			swipeCount = 0;
			seconds = 0;
			failSwipe = false;
			isStartQuest = false;
			StartTimer = true;
			TimerSound.isTimerStartSound = true;
		}
		// Sec is scheduled one tick at a time, a new Invoke only after the previous has run. The
		// else pairs with the inner if, so the timeout branch runs when StartTimer is set and the
		// fill reads 1. The success and failure branches below clear StartTimer, so they never
		// also end here.
		if (!IsInvoking ("Sec") && StartTimer)
			if(timer.transform.FindChild("TimerProgress").GetComponent<UISprite>().fillAmount != 1){
				Invoke("Sec",0.1f);
			}
			else{
				StartTimer = false;
				isSwipe = false;
				Background.GetComponent<TweenAlpha>().PlayReverse();
				isOverQuestU = true;
				isOverQuest = true;
				LeanTween.moveLocalX(GameObject.Find("Swipe"), 5000, 0.1f).setEase(LeanTweenType.linear);
				leftTouchPanel.GetComponent<BoxCollider>().enabled = true;
				
				LeanTween.moveLocalY(timer, 1000f, 0.4f).setEase(LeanTweenType.easeInOutQuad);
				TimerSound.isTimerOverSound = true;
				Debug.Log ("Конец квеста Event");
			}
		// Waits for the off-screen slide started by swipeControll before bringing in a new arrow.
		if(!LeanTween.isTweening(swipe) && isSwipe){
			NewPointer();
			isSwipe = false;
		}
		// Success: forcing the fill to 1 and clearing StartTimer stops the ticks. Camera follow is
		// switched off while the player dips to y = -7.9 (Tutorial) or -37.19 (BaseLevel); the
		// isYeaaaSwipeAnim stage below continues once that tween ends.
		if (swipeCount==5 && StartTimer){
			timer.transform.FindChild("TimerProgress").GetComponent<UISprite>().fillAmount = 1;
			StartTimer = false;
			isSwipe = false;
			LeanTween.moveLocalX(GameObject.Find("Swipe"), 5000, 0.1f).setEase(LeanTweenType.linear);
			mainCamera.GetComponent<CameraFollow2D>().enabled = false;
			if (Application.loadedLevelName == "TutorialLevel") 
				LeanTween.moveLocal(GameObject.FindGameObjectWithTag("Player"), new Vector3 (0.16f, -7.9f, 0), 0.3f);
			else if (Application.loadedLevelName == "BaseLevel") 
				LeanTween.moveLocal(GameObject.FindGameObjectWithTag("Player"), new Vector3 (0.16f, -37.19f, 0), 0.3f);
			isYeaaaSwipeAnim = true;
			LeanTween.moveLocalY(timer, 1000f, 0.4f).setEase(LeanTweenType.easeInOutQuad);
		}
		
		// One wrong swipe ends the quest the same way, dipping to a slightly different x and
		// leading to the boot stage instead of the box.
		if (failSwipe && StartTimer){
			timer.transform.FindChild("TimerProgress").GetComponent<UISprite>().fillAmount = 1;
			StartTimer = false;
			isSwipe = false;
			failSwipe = false;
			LeanTween.moveLocalX(GameObject.Find("Swipe"), 5000, 0.1f).setEase(LeanTweenType.linear);
			mainCamera.GetComponent<CameraFollow2D>().enabled = false;
			if (Application.loadedLevelName == "TutorialLevel") 
				LeanTween.moveLocal(GameObject.FindGameObjectWithTag("Player"), new Vector3 (0.03f, -7.9f, 0), 0.3f);
			else if (Application.loadedLevelName == "BaseLevel") 
				LeanTween.moveLocal(GameObject.FindGameObjectWithTag("Player"), new Vector3 (0.03f, -37.2f, 0), 0.3f);
			isfailSwipeAnim = true;
			LeanTween.moveLocalY(timer, 1000f, 0.4f).setEase(LeanTweenType.easeInOutQuad);
		}
		
		// After the dip, the player is sent back to the entry height and the box is parented to it
		// in front (z = -5). Muting the timer's audio happens only on this success path.
		if (isYeaaaSwipeAnim && !LeanTween.isTweening(GameObject.FindGameObjectWithTag("Player"))){
			if (Application.loadedLevelName == "TutorialLevel") 
				LeanTween.moveLocal(GameObject.FindGameObjectWithTag("Player"), new Vector3 (0.1f, -7.27f, 0), 0.3f);
			else if (Application.loadedLevelName == "BaseLevel") 
				LeanTween.moveLocal(GameObject.FindGameObjectWithTag("Player"), new Vector3 (0.16f, -36.55f, 0), 0.3f);
			box.transform.parent = playerObj.transform;
			box.transform.localPosition = new Vector3 (box.transform.localPosition.x, box.transform.localPosition.y, -5f);
			TimerSound.isTimerOverSound = true;
			GameObject.Find ("Timer").GetComponent<AudioSource>().volume = 0;
			isYeaaaSwipeAnim = false;
			isYeaaaSwipeAnim0 = true;
		}
		if (isYeaaaSwipeAnim0 && !LeanTween.isTweening(GameObject.FindGameObjectWithTag("Player"))){
			Background.GetComponent<TweenAlpha>().PlayReverse();
			isOverQuestU = true;
			isOverQuest = true;
			isYeaaaSwipeAnim0 = false;
			mainCamera.GetComponent<CameraFollow2D>().enabled = true;
			leftTouchPanel.GetComponent<BoxCollider>().enabled = true;
			// The 20-pearl reward is given only on the success path; GoFishingWin slides in over
			// 0.3 s and out again after a 2 s delay.
			GameCaunutManager.finalpearls = GameCaunutManager.finalpearls + 20;
			
			LeanTween.moveLocalY(GameObject.Find("GoFishingWin"), -73f, 0.3f).setEase(LeanTweenType.easeOutQuint);
			LeanTween.moveLocalY(GameObject.Find("GoFishingWin"), 4000f, 0.5f).setEase(LeanTweenType.easeInOutQuad).setDelay(2f);
			
			
		}
		
		// Failure counterpart: the boot is carried instead of the box, the timer audio is not
		// muted and no pearls are added.
		if (isfailSwipeAnim && !LeanTween.isTweening(GameObject.FindGameObjectWithTag("Player"))){
			if (Application.loadedLevelName == "TutorialLevel") 
				LeanTween.moveLocal(GameObject.FindGameObjectWithTag("Player"), new Vector3 (0.1f, -7.27f, 0), 0.3f);
			else if (Application.loadedLevelName == "BaseLevel") 
				LeanTween.moveLocal(GameObject.FindGameObjectWithTag("Player"), new Vector3 (0.1f, -36.55f, 0), 0.3f);
			boot.transform.parent = playerObj.transform;
			boot.transform.localPosition = new Vector3 (boot.transform.localPosition.x, boot.transform.localPosition.y, -5f);
			TimerSound.isTimerOverSound = true;
			isfailSwipeAnim = false;
			isfailSwipeAnim0 = true;
		}
		if (isfailSwipeAnim0 && !LeanTween.isTweening(GameObject.FindGameObjectWithTag("Player"))){
			Background.GetComponent<TweenAlpha>().PlayReverse();
			isOverQuestU = true;
			isOverQuest = true;
			isfailSwipeAnim0 = false;
			mainCamera.GetComponent<CameraFollow2D>().enabled = true;
			leftTouchPanel.GetComponent<BoxCollider>().enabled = true;
			
			LeanTween.moveLocalY(GameObject.Find("GoFishingWin"), -73f, 0.3f).setEase(LeanTweenType.easeOutQuint);
			LeanTween.moveLocalY(GameObject.Find("GoFishingWin"), 4000f, 0.5f).setEase(LeanTweenType.easeInOutQuad).setDelay(2f);
			
			
		}
	}
	IEnumerator swipeControll(){
		while(true){
			yield return new WaitForSeconds(0.01f);
			// Inside this class swipeComplete is only set to true and mousePos1 only reset to
			// zero, so a swipe is measured only after other code clears swipeComplete and stores
			// the start point. It is judged as soon as the pointer is more than 50 pixels from
			// that point.
			if (IsInvoking("Sec") && !swipeComplete){
				mousePos2 = Input.mousePosition;
				if (Vector2.Distance(mousePos1, mousePos2) > 50f){
					swipeComplete = true;
					//горизонт
					float distX = Mathf.Abs(mousePos1.x - mousePos2.x);
					float distY = Mathf.Abs(mousePos1.y - mousePos2.y);
					// Only the longer axis counts, so a slanted swipe scores or fails once.
					if (distX > 40f && distX >= distY){
						// Correct directions by Angle: 90 left, -90 right, 180 down, 0 up. A match
						// shows arrow3 and scores; a mismatch shows arrow2 and sets failSwipe for
						// Update to end the quest.
						if (mousePos1.x > mousePos2.x){//свайп влево
							if (Angle == 90){
								swipe.GetComponent<UISprite>().spriteName = "arrow3";
								swipeCount++;
							}
							else{
								swipe.GetComponent<UISprite>().spriteName = "arrow2";
								failSwipe = true;
							}
						}
						else{ //право
							if (Angle == -90){
								swipe.GetComponent<UISprite>().spriteName = "arrow3";
								swipeCount++;
							}
							else{
								swipe.GetComponent<UISprite>().spriteName = "arrow2";
								failSwipe = true;
							}
						}
					}//вертикаль
					if (distY > 40f && distY > distX){
						if (mousePos1.y > mousePos2.y) {
							if (Angle == 180){ //вниз
								swipe.GetComponent<UISprite>().spriteName = "arrow3";
								swipeCount++;
							}
							else{
								swipe.GetComponent<UISprite>().spriteName = "arrow2";
								failSwipe = true;
							}
						}
						else
						{
							if (Angle == 0){ // вверх
								swipe.GetComponent<UISprite>().spriteName = "arrow3";
								swipeCount++;
							}
							else{
								swipe.GetComponent<UISprite>().spriteName = "arrow2";
								failSwipe = true;
							}
						}
					}
					// Every judged swipe slides the arrow off and clears both points, so the next
					// swipe needs a fresh start point.
					LeanTween.moveLocalX(swipe, 2000, 0.2f).setEase(LeanTweenType.linear);
					isSwipe = true;
					mousePos1 = Vector2.zero;
					mousePos2 = Vector2.zero;
				}
			}
		}
	}

	/// <summary>
	/// Shows arrow1 again, rolls a new Angle, rotates the arrow and slides it in from x = -2000.
	/// </summary>
	void NewPointer(){
		swipe.GetComponent<UISprite>().spriteName = "arrow1";
		Angle = Random4Angle();
		swipe.transform.localPosition = new Vector2(-2000, 0);
		swipe.transform.localEulerAngles = new Vector3(0, 0, Angle);
		LeanTween.moveLocalX(swipe, 0, 0.2f).setEase(LeanTweenType.linear);
	}

	private float Random4Angle(){
		float value = 0;
		// Random.Range with int arguments excludes the upper bound, so myValue is 1 to 4 and each
		// of the four angles has a one-in-four chance.
		int myValue = Random.Range(1, 5);
		switch(myValue){
		case 1:
			value = 0;
			break;
		case 2:
			value = 90;
			break;
		case 3:
			value = 180;
			break;
		case 4:
			value = -90;
			break;
		}
		return value;
	}
}
