/*
 * When this NGUI widget is clicked, it opens the pause window.
 */
using UnityEngine;

public class BunnerClick : MonoBehaviour {

    void OnClick()
    {
        BunnerPause.ShowPause();
    }
}
