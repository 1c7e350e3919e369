using UnityEngine;
using System.Collections;

/// <summary>
/// On tryAgainLabel: once isFinal is set, it is cleared and the label blinks, shown and hidden in
/// turn every half second.
/// </summary>
public class TryAgainBlink : MonoBehaviour {
	public static bool isFinal;

	void Update () {
		if (isFinal){
			isFinal = false;
			StartCoroutine(Blink());
		}
	}

	IEnumerator Blink () {
		while(true){
			GetComponent<UILabel>().enabled = !GetComponent<UILabel>().enabled;
			yield return new WaitForSeconds(0.5f);
		}
	}
}
