/*
 * Writes pearl and fish counts to NGUI labels every frame. The total is the saved allpearls
 * preference, plus this run's finalpearls in every scene except TutorialLevel. Outside StartMenu,
 * Start also resets the per-run counters that Fish raises.
 */
using UnityEngine;

public class GameCaunutManager : MonoBehaviour {

GameObject AllPearls;
GameObject FinalPearls;
GameObject FinalFishCount;
public static int allpearls=0;
public static int finalpearls;
public static int finalfishcnt;
UILabel allp;
UILabel finalp;
UILabel finalfcnt;

	void Start ()
	{
	AllPearls = GameObject.Find("pearlLabel");
	allp = AllPearls.GetComponent<UILabel>();

    // StartMenu uses only the total label, so the per-run labels are looked up only in other
    // scenes.
    if( Application.loadedLevelName != "StartMenu")
	    {
	    FinalPearls = GameObject.Find("pcntLabel");
	    FinalFishCount = GameObject.Find("fishcntLabel");
	    finalpearls=0;
	    finalfishcnt=0;
	    finalp= FinalPearls.GetComponent<UILabel>();
	    finalfcnt=FinalFishCount.GetComponent<UILabel>();
	    }
	}

	void Update () 
	{

	if(Application.loadedLevelName == "TutorialLevel")
	{
	allpearls=PlayerPrefs.GetInt("allpearls");
	}
	else
	{
	allpearls=PlayerPrefs.GetInt("allpearls") + finalpearls;
	}


	allp.text =string.Empty+ allpearls;
	

	if( Application.loadedLevelName != "StartMenu")
	    {
	        // If either counter is negative, both labels show 0 and finalpearls is reset to 0, but
	        // finalfishcnt keeps its value.
	        if(finalpearls >=0 && finalfishcnt>=0)
	        {
	        finalp.text = string.Empty+finalpearls;
            finalfcnt.text = string.Empty+finalfishcnt;
	        }
	        else
	        {
	        finalp.text = "0";
            finalfcnt.text = "0";
	        finalpearls=0;
	        }
	    }

	}
}
