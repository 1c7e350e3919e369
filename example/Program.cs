/*
 * Drives the game from standard input, one command per line. Main sets an invariant culture,
 * registers the built scenes, loads StartMenu and runs one frame. It then reads lines until input
 * ends, the game asks to quit, or "quit" is typed. Run turns each line into NGUI messages, key
 * presses, focus broadcasts or ad events. Each command then advances the engine through Frames,
 * which stops early once the game has asked to quit. A bad number or a missing argument surfaces
 * as an exception that Main catches, and it prints Usage instead.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: loads StartMenu and turns typed commands into the touches, keys and events a
/// player and the device make, one command a line.
/// </summary>
static class Program {
    static void Main() {
        // Makes floats printed by concatenation, as in Show, use '.' whatever the host's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Application.LoadLevel("StartMenu");
        // Runs the loaded menu once before the first command is read.
        Engine.Frame();
        string line;
        // The quit check comes first, so a game that has quit reads no further input; a null from
        // ReadLine means input ended.
        while (!Engine.quitRequested && (line = Console.ReadLine()) != null) {
            // RemoveEmptyEntries makes runs of spaces act as one, and a blank line gives zero
            // words, which is skipped.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) {
                continue;
            }
            // Checked before the echo, so "quit" itself is never echoed.
            if (words[0] == "quit") {
                break;
            }
            Console.WriteLine("> " + line.Trim());
            // Only these two exceptions become Usage: a FormatException comes from Number on a bad
            // or missing value, and an IndexOutOfRangeException from an argument index past the
            // words, as in "swipe 10". Any other exception propagates.
            try {
                Run(words);
            } catch (FormatException) {
                Usage();
            } catch (IndexOutOfRangeException) {
                Usage();
            }
        }
        if (Engine.quitRequested) {
            Console.WriteLine("the game quit");
        }
    }

    static void Run(string[] words) {
        // The key is the first two words with a space between, so a one-word command ends in a
        // space ("back" gives "back "). Words after the second are ignored here, so "ad loaded x"
        // still matches. Anything else falls through to the one-word switch below.
        switch (words[0] + " " + (words.Length > 1 ? words[1] : string.Empty)) {
        case "back ":
            Input.PressKey(KeyCode.Escape);
            Frames(1);
            return;
        case "focus off":
        case "focus on":
            // The broadcast value is true only for "on".
            Engine.Broadcast("OnApplicationFocus", words[1] == "on");
            Frames(1);
            return;
        case "ad loaded":
            AMEvents.AMEvents.RaiseInterstitialLoaded();
            Frames(1);
            return;
        case "ad impression":
            AMEvents.Ad.Interstitial.RaiseImpression();
            Frames(1);
            return;
        case "ad banner":
            AMEvents.Ad.Banner.RaiseClick();
            Frames(1);
            return;
        }
        // The rest of the line, rejoined with single spaces, so names containing spaces work: "tap
        // Play Now" looks up "Play Now".
        string name = string.Join(" ", words.Skip(1));
        switch (words[0]) {
        case "wait":
            // Seconds become a rounded frame count. If frameTime were 0.02, "wait 1" would run 50
            // frames, and anything under half a frame runs none. With no argument, name is empty
            // and Number throws, which gives Usage.
            Frames((int) Math.Round(Number(name) / Engine.frameTime));
            return;
        case "show":
            Show(name);
            return;
        case "tap":
            Tap(name);
            return;
        case "slide":
            // Every word between the command and the last is the name, and the last word is the
            // value: "slide Slider 0.5" sets "Slider" to 0.5.
            string sliderName = string.Join(" ", words.Skip(1).SkipLast(1));
            GameObject slider = GameObject.Find(sliderName);
            if (slider == null || slider.GetComponent<UISlider>() == null) {
                Console.WriteLine("no slider " + sliderName);
                return;
            }
            // The slider clamps the value to 0..1 and runs its onChange only when the clamped
            // value differs from the current one.
            slider.GetComponent<UISlider>().value = Number(words[words.Length - 1]);
            Frames(1);
            return;
        case "swipe":
            Swipe(Number(words[1]), Number(words[2]));
            return;
        }
        // Reached by an unknown first word, including "focus" or "ad" with an unknown second word.
        Usage();
    }

    static void Usage() {
        Console.WriteLine("commands: tap NAME, swipe DX DY, slide NAME VALUE, back, focus off|on, ad loaded|impression|banner, wait SECONDS, show NAME, quit");
    }

    static float Number(string text) {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    static void Frames(int count) {
        // Frames left after a quit request are skipped, so the loop in Main ends promptly.
        for (int i = 0; i < count && !Engine.quitRequested; i++) {
            Engine.Frame();
        }
    }

    /// <summary>
    /// A touch reaches an object only while it is active and its collider is on.
    /// </summary>
    static bool Touchable(GameObject go) {
        return go != null && go.GetComponent<BoxCollider>() != null && go.GetComponent<BoxCollider>().enabled;
    }

    static void Tap(string name) {
        GameObject go = GameObject.Find(name);
        if (!Touchable(go)) {
            Console.WriteLine(name + " can't be touched now");
            return;
        }
        // Press, release and click arrive in that order before the single frame runs, as one quick
        // tap.
        UICamera.Notify(go, "OnPress", true);
        UICamera.Notify(go, "OnPress", false);
        UICamera.Notify(go, "OnClick", null);
        Frames(1);
    }

    /// <summary>
    /// Touches the swipe panel and moves the finger over five frames, then lifts it.
    /// </summary>
    static void Swipe(float dx, float dy) {
        GameObject panel = GameObject.Find("rightPanel");
        if (!Touchable(panel)) {
            Console.WriteLine("rightPanel can't be touched now");
            return;
        }
        // The finger starts at (400, 300) and covers a fifth of the offset each frame. "swipe 100
        // 0" passes x 420, 440, 460, 480, 500. The press is sent before the first move and the
        // release after the last, so the panel sees the whole drag while pressed.
        Vector3 start = new Vector3(400, 300, 0);
        Input.mousePosition = start;
        UICamera.Notify(panel, "OnPress", true);
        for (int i = 1; i <= 5; i++) {
            Input.mousePosition = new Vector3(start.x + dx * i / 5, start.y + dy * i / 5, 0);
            Frames(1);
        }
        UICamera.Notify(panel, "OnPress", false);
        Frames(1);
    }

    /// <summary>
    /// Prints where the object is, whether it is active, and its components' state.
    /// </summary>
    static void Show(string path) {
        string[] parts = path.Split('/');
        // Searches the scene list directly, preferring an active object with the first name and
        // falling back to any with that name. This lets an inactive object still be inspected.
        GameObject go = Engine.sceneObjects.FirstOrDefault(o => o.name == parts[0] && o.activeInHierarchy)
            ?? Engine.sceneObjects.FirstOrDefault(o => o.name == parts[0]);
        // Each further path part names a child of the previous object; a missing child ends the
        // walk with null.
        for (int i = 1; i < parts.Length && go != null; i++) {
            Transform child = go.transform.FindChild(parts[i]);
            go = child == null ? null : child.gameObject;
        }
        if (go == null) {
            Console.WriteLine(path + ": no such object");
            return;
        }
        Transform t = go.transform;
        // Only the local z angle is printed as rotation.
        Console.WriteLine(path + ": " + (go.activeInHierarchy ? "active" : "inactive") + " position " + t.position + " local " + t.localPosition
            + " rotation " + t.localEulerAngles.z + " scale " + t.localScale + " parent " + (t.parent == null ? "none" : t.parent.name));
        // Components whose State is null are not listed, and "(disabled)" is added only for
        // Behaviours.
        foreach (Component c in go.GetComponents<Component>()) {
            string state = State(c);
            if (state != null) {
                Behaviour b = c as Behaviour;
                Console.WriteLine("  " + c.GetType().Name + (b != null && !b.enabled ? " (disabled)" : string.Empty) + state);
            }
        }
    }

    static string State(Component c) {
        if (c is UILabel) {
            return " text \"" + ((UILabel) c).text + "\"";
        }
        if (c is UISprite) {
            UISprite s = (UISprite) c;
            return " sprite " + s.spriteName + " fill " + s.fillAmount + " alpha " + s.color.a;
        }
        if (c is UIProgressBar) {
            return " value " + ((UIProgressBar) c).value;
        }
        if (c is AudioSource) {
            AudioSource a = (AudioSource) c;
            // isPlaying is tested before isPaused, so a source reporting both prints "playing".
            return " volume " + a.volume + (a.isPlaying ? " playing " : a.isPaused ? " paused " : " stopped ")
                + (a.clip == null ? "-" : a.clip.name) + (a.loop ? " loop" : string.Empty)
                + " last one-shot " + (a.lastOneShot == null ? "-" : a.lastOneShot.name);
        }
        if (c is Rigidbody2D) {
            return " velocity " + ((Rigidbody2D) c).velocity;
        }
        // A Transform is skipped because the header line already shows it. Any other component
        // lists with just its type name.
        return c is Transform ? null : string.Empty;
    }
}
