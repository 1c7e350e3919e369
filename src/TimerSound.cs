using UnityEngine;

/// <summary>
/// On Timer: the start flag plays the Timer's sound on a loop, the over flag stops it. Each flag is
/// cleared once handled.
/// </summary>
public class TimerSound : MonoBehaviour {
	public static bool isTimerStartSound;
	public static bool isTimerOverSound;

	void Update () {
		if (isTimerStartSound){
			GetComponent<AudioSource>().loop = true;
			GetComponent<AudioSource>().Play();
			isTimerStartSound = false;
		}
		if (isTimerOverSound){
			GetComponent<AudioSource>().Stop();
			isTimerOverSound = false;
		}
	}
}
