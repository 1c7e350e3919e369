/*
 * Shows how deep the main camera has gone as a whole-number meter count and animates six progress
 * sprites, m1 to m6, under the ProgMPanel child of DCount. Each frame Update calls
 * MProgressBarUpdate. It recomputes the depth and writes it to countLabel. Only in TutorialLevel
 * or BaseLevel does it then compare the depth with fixed per-level bands. While is1Kusok is false,
 * each sprite's TweenAlpha is played forward as its band is reached, m6 first. While it is true,
 * the sprites are played back as the depth returns through the same bands, and RockManager can set
 * it early on a rock hit.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour {
	/// <summary>
	/// Both are looked up in Start, so MProgressBarUpdate relies on Start having run first.
	/// </summary>
	private GameObject maincamera;
	private GameObject meters;
	/// <summary>
	/// isUp1 to isUp6 pair with sprites m1 to m6 and mark a band already handled in the current
	/// phase, so a tween starts once instead of on every frame the depth stays inside that band.
	/// </summary>
	private bool isUp1;
	private bool isUp2;
	private bool isUp3;
	private bool isUp4;
	private bool isUp5;
	private bool isUp6;
	private int m;
	/// <summary>
	/// Static, so it is shared with RockManager and kept across scene loads; Start resets it for
	/// each new scene.
	/// </summary>
	public static bool is1Kusok = false;

	void Start () {
		is1Kusok = false;
		isUp1 = false;
		isUp2 = false;
		isUp3 = false;
		isUp4 = false;
		isUp5 = false;
		isUp6 = false;
		maincamera = GameObject.FindGameObjectWithTag("MainCamera");
		meters = GameObject.Find("DCount");
	}

	void Update (){
		MProgressBarUpdate();
	}
	public void MProgressBarUpdate(){
		// The camera's y falls as it descends, so negating it gives a positive depth: y = -46.4
		// rounds to m = 46.
		m = Mathf.RoundToInt(maincamera.transform.localPosition.y * -1);
		meters.transform.FindChild("countLabel").GetComponent<UILabel>().text = string.Empty + m;

		// Tutorial bands: m6 at 5–6, m5 at 7–14, m4 at 23–30, m3 at 31–38, m2 at 39–46 and m1 from
		// 47; depths 15–22 touch no sprite.
		if(Application.loadedLevelName == "TutorialLevel") {
			if (!is1Kusok) {
				if (m  >= 5 && m < 7 && !isUp6){
					// Exact float comparison with 0.15: a forward tween starts only when the alpha
					// is not 0.15, and the reverse branch plays back only when it is, so that
					// alpha value is what separates the two states.
					if (meters.transform.FindChild("ProgMPanel").transform.FindChild("m6").GetComponent<UISprite>().color.a != 0.15f){
						meters.transform.FindChild("ProgMPanel").transform.FindChild("m6").GetComponent<TweenAlpha>().PlayForward();
						isUp6 = true;
					}
				}
				if (m  >= 7 && m < 15 && !isUp5){
					if (meters.transform.FindChild("ProgMPanel").transform.FindChild("m5").GetComponent<UISprite>().color.a != 0.15f){
						meters.transform.FindChild("ProgMPanel").transform.FindChild("m5").GetComponent<TweenAlpha>().PlayForward();
						isUp5 = true;
					}
				}
				if (m  >= 23 && m < 31 && !isUp4){
					if (meters.transform.FindChild("ProgMPanel").transform.FindChild("m4").GetComponent<UISprite>().color.a != 0.15f){
						meters.transform.FindChild("ProgMPanel").transform.FindChild("m4").GetComponent<TweenAlpha>().PlayForward();
						isUp4 = true;
					}
				}
				if (m  >= 31 && m < 39 && !isUp3){
					if (meters.transform.FindChild("ProgMPanel").transform.FindChild("m3").GetComponent<UISprite>().color.a != 0.15f){
						meters.transform.FindChild("ProgMPanel").transform.FindChild("m3").GetComponent<TweenAlpha>().PlayForward();
						isUp3 = true;
					}
				}
				if (m  >= 39 && m < 47 && !isUp2){
					if (meters.transform.FindChild("ProgMPanel").transform.FindChild("m2").GetComponent<UISprite>().color.a != 0.15f){
						meters.transform.FindChild("ProgMPanel").transform.FindChild("m2").GetComponent<TweenAlpha>().PlayForward();
						isUp2 = true;
					}
				}
				// m1 has no alpha test, and reaching it flips is1Kusok so the next frame takes the
				// reverse branch.
				if (m  >= 47 && !isUp1){
					meters.transform.FindChild("ProgMPanel").transform.FindChild("m1").GetComponent<TweenAlpha>().PlayForward();
					isUp1 = true;
					is1Kusok = true;
				}
			} else if (is1Kusok){
				// On the way back m6 uses m < 7 rather than its 5–6 band, so every depth from 6 up
				// to the surface counts.
				if (m  < 7 && isUp6){
					if (meters.transform.FindChild("ProgMPanel").transform.FindChild("m6").GetComponent<UISprite>().color.a == 0.15f){
						// m6 is reset by enabling its tween and setting its target to 1 instead of
						// PlayReverse, and apart from Start this is the only place that returns
						// the bar to the forward phase. isUp flags of bands not passed on the way
						// back stay set, so those bands will not play forward in the next phase.
						meters.transform.FindChild("ProgMPanel").transform.FindChild("m6").GetComponent<TweenAlpha>().enabled = true;
						meters.transform.FindChild("ProgMPanel").transform.FindChild("m6").GetComponent<TweenAlpha>().to = 1;
						isUp6 = false;
						is1Kusok = false;
					}
				}
				if (m  >= 7 && m < 15 && isUp5){
					if (meters.transform.FindChild("ProgMPanel").transform.FindChild("m5").GetComponent<UISprite>().color.a == 0.15f){
						meters.transform.FindChild("ProgMPanel").transform.FindChild("m5").GetComponent<TweenAlpha>().PlayReverse();
						isUp5 = false;
					}
				}
				if (m  >= 23 && m < 31 && isUp4){
					if (meters.transform.FindChild("ProgMPanel").transform.FindChild("m4").GetComponent<UISprite>().color.a == 0.15f){
						meters.transform.FindChild("ProgMPanel").transform.FindChild("m4").GetComponent<TweenAlpha>().PlayReverse();
						isUp4 = false;
					}
				}
				if (m  >= 31 && m < 39 && isUp3){
					if (meters.transform.FindChild("ProgMPanel").transform.FindChild("m3").GetComponent<UISprite>().color.a == 0.15f){
						meters.transform.FindChild("ProgMPanel").transform.FindChild("m3").GetComponent<TweenAlpha>().PlayReverse();
						isUp3 = false;
					}
				}
				if (m  >= 39 && m < 47 && isUp2){
					if (meters.transform.FindChild("ProgMPanel").transform.FindChild("m2").GetComponent<UISprite>().color.a == 0.15f){
						meters.transform.FindChild("ProgMPanel").transform.FindChild("m2").GetComponent<TweenAlpha>().PlayReverse();
						isUp2 = false;
					}
				}
				// m1 only gets its tween target set to 1 and no tween is played, but clearing
				// isUp1 lets the forward phase fire it again.
				if (m >= 47 && isUp1){
					meters.transform.FindChild("ProgMPanel").transform.FindChild("m1").GetComponent<TweenAlpha>().to = 1;
					isUp1 = false;
				}
			}
		}

		
		// BaseLevel bands: m6 at 5–45, m5 at 46–92, m4 at 93–139, m3 at 140–186, m2 at 186–232 and
		// m1 from 233. At m = 186 both the m3 and m2 tests match, so both can start in the same
		// frame.
		if(Application.loadedLevelName == "BaseLevel") {
			if (!is1Kusok) {
				if (m  >= 5 && m < 46 && !isUp6){
					if (meters.transform.FindChild("ProgMPanel").transform.FindChild("m6").GetComponent<UISprite>().color.a != 0.15f){
						meters.transform.FindChild("ProgMPanel").transform.FindChild("m6").GetComponent<TweenAlpha>().PlayForward();
						isUp6 = true;
					}
				}
				if (m  >= 46 && m < 93 && !isUp5){
					if (meters.transform.FindChild("ProgMPanel").transform.FindChild("m5").GetComponent<UISprite>().color.a != 0.15f){
						meters.transform.FindChild("ProgMPanel").transform.FindChild("m5").GetComponent<TweenAlpha>().PlayForward();
						isUp5 = true;
					}
				}
				if (m  >= 93 && m < 140 && !isUp4){
					if (meters.transform.FindChild("ProgMPanel").transform.FindChild("m4").GetComponent<UISprite>().color.a != 0.15f){
						meters.transform.FindChild("ProgMPanel").transform.FindChild("m4").GetComponent<TweenAlpha>().PlayForward();
						isUp4 = true;
					}
				}
				if (m  >= 140 && m <= 186 && !isUp3){
					if (meters.transform.FindChild("ProgMPanel").transform.FindChild("m3").GetComponent<UISprite>().color.a != 0.15f){
						meters.transform.FindChild("ProgMPanel").transform.FindChild("m3").GetComponent<TweenAlpha>().PlayForward();
						isUp3 = true;
					}
				}
				if (m  >= 186 && m < 233 && !isUp2){
					if (meters.transform.FindChild("ProgMPanel").transform.FindChild("m2").GetComponent<UISprite>().color.a != 0.15f){
						meters.transform.FindChild("ProgMPanel").transform.FindChild("m2").GetComponent<TweenAlpha>().PlayForward();
						isUp2 = true;
					}
				}
				if (m >= 233 && !isUp1){
					meters.transform.FindChild("ProgMPanel").transform.FindChild("m1").GetComponent<TweenAlpha>().PlayForward();
					isUp1 = true;
					is1Kusok = true;
				}
			} else if (is1Kusok){
				// Here m6 resets at any depth below 12, a wider range than its forward start of 5.
				if (m  < 12 && isUp6){
					if (meters.transform.FindChild("ProgMPanel").transform.FindChild("m6").GetComponent<UISprite>().color.a == 0.15f){
						meters.transform.FindChild("ProgMPanel").transform.FindChild("m6").GetComponent<TweenAlpha>().enabled = true;
						meters.transform.FindChild("ProgMPanel").transform.FindChild("m6").GetComponent<TweenAlpha>().to = 1;
						isUp6 = false;
						is1Kusok = false;
					}
				}
				if (m  >= 46 && m < 93 && isUp5){
					if (meters.transform.FindChild("ProgMPanel").transform.FindChild("m5").GetComponent<UISprite>().color.a == 0.15f){
						meters.transform.FindChild("ProgMPanel").transform.FindChild("m5").GetComponent<TweenAlpha>().PlayReverse();
						isUp5 = false;
					}
				}
				if (m  >= 93 && m < 140 && isUp4){
					if (meters.transform.FindChild("ProgMPanel").transform.FindChild("m4").GetComponent<UISprite>().color.a == 0.15f){
						meters.transform.FindChild("ProgMPanel").transform.FindChild("m4").GetComponent<TweenAlpha>().PlayReverse();
						isUp4 = false;
					}
				}
				if (m  >= 140 && m <= 186 && isUp3){
					if (meters.transform.FindChild("ProgMPanel").transform.FindChild("m3").GetComponent<UISprite>().color.a == 0.15f){
						meters.transform.FindChild("ProgMPanel").transform.FindChild("m3").GetComponent<TweenAlpha>().PlayReverse();
						isUp3 = false;
					}
				}
				if (m  >= 186 && m < 233 && isUp2){
					if (meters.transform.FindChild("ProgMPanel").transform.FindChild("m2").GetComponent<UISprite>().color.a == 0.15f){
						meters.transform.FindChild("ProgMPanel").transform.FindChild("m2").GetComponent<TweenAlpha>().PlayReverse();
						isUp2 = false;
					}
				}
				if (m >= 233 && isUp1){
					meters.transform.FindChild("ProgMPanel").transform.FindChild("m1").GetComponent<TweenAlpha>().to = 1;
					isUp1 = false;
				}
			}
		}
	}
}
