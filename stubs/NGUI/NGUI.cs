// Stand-in for the NGUI user-interface library: labels, sprites, progress bars and sliders,
// event delegates, the alpha tween, UICamera.Notify and NGUIMath.OverlayPosition. Nothing is
// drawn; each widget keeps its state.
using System.Collections.Generic;
using AnimationOrTween;
using UnityEngine;

public class UILabel : MonoBehaviour {
    public string text = string.Empty;
    public Font trueTypeFont;
}

public class UISprite : MonoBehaviour {
    public string spriteName;
    public Color color = new Color(1, 1, 1, 1);
    float fill = 1;

    /// <summary>
    /// Kept within 0..1.
    /// </summary>
    public float fillAmount {
        get { return fill; }
        set { fill = Mathf.Lerp(0, 1, value); }
    }
}

public class EventDelegate {
    public delegate void Callback();

    Callback callback;

    public static void Add(List<EventDelegate> list, Callback callback) {
        EventDelegate d = new EventDelegate();
        d.callback = callback;
        list.Add(d);
    }

    internal void Execute() {
        callback();
    }
}

public class UIProgressBar : MonoBehaviour {
    /// <summary>
    /// The bar whose onChange is running.
    /// </summary>
    public static UIProgressBar current;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    float barValue = 1;

    public float value {
        get { return barValue; }
        set {
            float v = Mathf.Lerp(0, 1, value);
            if (v == barValue) {
                return;
            }
            barValue = v;
            Notify();
        }
    }

    /// <summary>
    /// Runs onChange once as the bar starts, as NGUI's does.
    /// </summary>
    void Start() {
        Notify();
    }

    /// <summary>
    /// Runs onChange with this bar as current.
    /// </summary>
    void Notify() {
        UIProgressBar before = current;
        current = this;
        foreach (EventDelegate d in onChange.ToArray()) {
            d.Execute();
        }
        current = before;
    }
}

public class UISlider : UIProgressBar {
}

/// <summary>
/// While enabled, moves the sprite's alpha toward the end of its direction, and disables itself
/// there. Enabling it again resumes.
/// </summary>
public class TweenAlpha : MonoBehaviour {
    public float from = 1;
    public float to = 1;
    public float duration = 1;
    float factor;
    Direction direction = Direction.Forward;

    public void PlayForward() {
        direction = Direction.Forward;
        enabled = true;
    }

    public void PlayReverse() {
        direction = Direction.Reverse;
        enabled = true;
    }

    void Update() {
        factor = Mathf.Lerp(0, 1, factor + (int) direction * Time.deltaTime / duration);
        bool end = direction == Direction.Forward ? factor == 1 : factor == 0;
        UISprite sprite = GetComponent<UISprite>();
        Color c = sprite.color;
        c.a = end ? (factor == 1 ? to : from) : Mathf.Lerp(from, to, factor);
        sprite.color = c;
        if (end) {
            enabled = false;
        }
    }
}

public class UICamera : MonoBehaviour {
    /// <summary>
    /// Sends the message to the object's scripts, when there is an active object.
    /// </summary>
    public static void Notify(GameObject go, string funcName, object obj) {
        if (go != null && go.activeInHierarchy) {
            Engine.SendMessage(go, funcName, obj);
        }
    }
}

public static class NGUIMath {
    /// <summary>
    /// Puts the widget over the followed object.
    /// </summary>
    public static void OverlayPosition(Transform trans, Transform target) {
        trans.position = target.position;
    }
}
