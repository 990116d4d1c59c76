/*
 * Drives a game session from typed commands and reports what changed on screen. Start registers
 * the scenes, loads "Loading" and steps the engine one frame at a time until "Game" is active. Do
 * splits a line and passes it to Act, which turns the first word into simulated input or engine
 * calls. Most verbs then advance time by one or more frames, and Do returns either a problem
 * message or what Screen reports. Screen compares the scene, open panels, texts, fill amounts,
 * sprites, animator triggers and scheduled reminders with snapshots kept from its previous call,
 * so each report lists only differences.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Reminders = Assets.SimpleAndroidNotifications.NotificationManager;

/// <summary>
/// Does the host's part: starts the game, turns each typed command into what the player does
/// (a click, a drag, a touch, a swipe, a key, a collider meeting, time passing) and reports what
/// the screen shows that changed.
/// </summary>
public class Player
{
    /// <summary>
    /// One simulated step in seconds: 1/30 ≈ 0.0333, so thirty steps make one second of game time.
    /// </summary>
    public const float Frame = 1f / 30;

    /// <summary>
    /// Snapshots from the previous Screen call, keyed by component. Screen replaces each one
    /// wholesale, so entries for objects that have left the screen drop out rather than piling up.
    /// </summary>
    Dictionary<Text, string> texts = new Dictionary<Text, string>();
    Dictionary<Image, int> bars = new Dictionary<Image, int>();
    Dictionary<Image, string> pictures = new Dictionary<Image, string>();
    HashSet<GameObject> open = new HashSet<GameObject>();
    /// <summary>
    /// How many of each animator's triggers have already been reported. Screen uses this count as
    /// an offset into the trigger list so that it prints only the new ones.
    /// </summary>
    Dictionary<Animator, int> seenTriggers = new Dictionary<Animator, int>();
    /// <summary>
    /// The last reminder listing and scene name that Screen printed. Screen prints the scene
    /// heading, or the reminder lines, only when the current value differs from these.
    /// </summary>
    string reminders = "", scene = "";

    /// <summary>Starts a run with its save folder and plays until the "Game" scene is up.</summary>
    public List<string> Start(string saveFolder)
    {
        Directory.CreateDirectory(saveFolder);
        // Points the data path at the save folder before the engine is reset and any scene loads.
        Application.persistentDataPath = saveFolder;
        Engine.Reset();
        Scenes.Register();
        SceneManager.LoadScene("Loading");
        // Gives up after 300 frames (10 seconds of game time at 30 frames a second), so a loading
        // scene that never switches cannot loop forever.
        for (int i = 0; i < 300 && SceneManager.GetActiveScene().name != "Game"; i++) Engine.Step(Frame);
        // One extra frame after the switch, so the new scene has run once before the first report
        // is taken.
        Engine.Step(Frame);
        return Screen();
    }

    public List<string> Do(string line)
    {
        // Splitting on spaces and dropping empty pieces makes "press  Ok" the same as "press Ok".
        // rest rejoins the arguments with single spaces.
        string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        // A blank line returns an empty report, and no frame passes.
        if (words.Length == 0) return new List<string>();
        string rest = string.Join(" ", words.Skip(1));
        string problem = Act(words[0], rest, words);
        // A problem message replaces the report. Screen is not called, so its snapshots carry over
        // and the next report still shows every change since the last one.
        return problem != null ? new List<string> { problem } : Screen();
    }

    /// <summary>
    /// Returns null on success and a message otherwise. Every verb except pause, resume and quit
    /// steps at least one frame; those three only broadcast.
    /// </summary>
    string Act(string verb, string rest, string[] words)
    {
        switch (verb)
        {
            case "press":
                Button button = FindButton(rest);
                if (button == null) return "No button \"" + rest + "\" on screen.";
                // Runs the click handlers through Guard, so an exception is recorded instead of
                // ending the session.
                Guard(button.onClick.Invoke);
                Engine.Step(Frame);
                return null;
            case "drag":
                DraggableIcon icon = GameObject.Find(rest)?.GetComponent<DraggableIcon>();
                // The drop target is the first object tagged "peje". The drag is refused if there
                // is no such object, or no object with the given name that has a DraggableIcon.
                GameObject pet = GameObject.FindGameObjectsWithTag("peje").FirstOrDefault();
                if (icon == null || pet == null) return "No icon \"" + rest + "\" to drag on screen.";
                // The touch at (540, 960) with a (20, 20) delta, the UI hit on the icon and the
                // physics hit on the pet's collider are all set up before OnDrag. One frame then
                // passes before OnEndDrag runs.
                Input.AddTouch(new Touch { phase = TouchPhase.Moved, position = new Vector2(540, 960), deltaPosition = new Vector2(20, 20) });
                EventSystem.current.AddHit(icon.gameObject);
                Physics.AddHit(pet.GetComponent<Collider>(), pet.transform.position);
                Guard(icon.OnDrag);
                Engine.Step(Frame);
                Guard(icon.OnEndDrag);
                return null;
            case "tap":
                GameObject target = GameObject.Find(rest);
                if (target == null) return "Nothing named \"" + rest + "\" on screen.";
                Input.AddTouch(new Touch { phase = TouchPhase.Began, position = new Vector2(540, 960) });
                // A physics hit is added only when the target has a Collider, and a UI hit only
                // when it has a RectTransform. An object with neither still gets the touch and the
                // frame.
                if (target.GetComponent<Collider>() != null) Physics.AddHit(target.GetComponent<Collider>(), target.transform.position);
                if (target.transform is RectTransform) EventSystem.current.AddHit(target);
                Engine.Step(Frame);
                return null;
            case "swipe":
                Vector2 delta;
                switch (rest)
                {
                    case "up": delta = new Vector2(0, 200); break;
                    case "down": delta = new Vector2(0, -200); break;
                    case "left": delta = new Vector2(-200, 0); break;
                    case "right": delta = new Vector2(200, 0); break;
                    default: return "Swipe up, down, left or right.";
                }
                // Three frames, one for each phase; only the Moved frame carries the delta. For
                // example, "swipe left" moves by (-200, 0) in the middle frame and by zero in the
                // first and last.
                foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended })
                {
                    Input.AddTouch(new Touch { phase = phase, position = new Vector2(540, 960), deltaPosition = phase == TouchPhase.Moved ? delta : Vector2.zero });
                    Engine.Step(Frame);
                }
                return null;
            case "key":
                // The key name is parsed ignoring case, so "space" and "Space" both give
                // KeyCode.Space.
                if (!Enum.TryParse(rest, true, out KeyCode key)) return "No key \"" + rest + "\".";
                Input.PressKey(key);
                Engine.Step(Frame);
                return null;
            case "meet":
                // words still holds the verb, so a length of 3 means exactly two names. An object
                // name that contains a space cannot be used here.
                GameObject a = words.Length == 3 ? GameObject.Find(words[1]) : null;
                GameObject b = words.Length == 3 ? GameObject.Find(words[2]) : null;
                if (a == null || b == null) return "Name two objects on screen to meet.";
                Engine.Meet(a, b);
                Engine.Step(Frame);
                return null;
            case "wait":
                // The invariant culture makes "1.5" parse with a dot whatever the machine's
                // locale. Negative values are rejected.
                if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || seconds < 0)
                    return "Wait how many seconds?";
                Engine.Run(seconds, Frame);
                return null;
            case "pause":
            case "resume":
                // The argument is true for pause and false for resume.
                Engine.Broadcast("OnApplicationPause", verb == "pause");
                return null;
            case "quit":
                Quit();
                return null;
            default:
                return "Unknown command \"" + verb + "\".";
        }
    }

    /// <summary>
    /// Broadcasts OnApplicationQuit with a null argument and does not step a frame.
    /// </summary>
    public void Quit() { Engine.Broadcast("OnApplicationQuit", null); }

    static void Guard(Action action)
    {
        // The exception is both kept in Engine.exceptions and written to standard error.
        try { action(); }
        catch (Exception e) { Engine.exceptions.Add(e); Console.Error.WriteLine(e); }
    }

    /// <summary>
    /// The active button named so, or showing that text or picture, in screen order; "NAME #N"
    /// takes the N-th of several.
    /// </summary>
    static Button FindButton(string name)
    {
        int nth = 1;
        int hash = name.LastIndexOf(" #");
        // "Ok #2" gives hash = 2, then nth = 2 and name = "Ok". hash must be greater than 0, so a
        // name that starts with " #" is not split.
        if (hash > 0 && int.TryParse(name.Substring(hash + 2), out nth)) name = name.Substring(0, hash);
        List<GameObject> onScreen = OnScreen();
        var matches = new List<Button>();
        foreach (GameObject go in onScreen)
        {
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            // An object matches by its own name, by the text of an enabled Text, or by the part of
            // its sprite name after the last '/'.
            bool shows = go.name == name || (text != null && text.enabled && text.text == name)
                || (image != null && image.sprite != null && image.sprite.name.Split('/').Last() == name);
            if (!shows) continue;
            // Walks up from the matching object to a Button, so a match on a label inside a button
            // selects that button. A Button already collected is passed over, so a button whose
            // own label also matches is counted once.
            for (Transform p = go.transform; p != null; p = p.parent)
            {
                Button b = p.GetComponent<Button>();
                if (b != null && b.enabled && !matches.Contains(b)) { matches.Add(b); break; }
            }
        }
        // Any nth outside 1 to the number of matches gives null, and the caller reports that no
        // button was found.
        return nth >= 1 && nth <= matches.Count ? matches[nth - 1] : null;
    }

    /// <summary>The active objects, in the order they stand on screen.</summary>
    static List<GameObject> OnScreen()
    {
        var found = new List<GameObject>();
        // Roots are the transforms with no parent, taken in the order FindObjectsOfType returns
        // them. Under each root, Walk goes depth first in child order.
        foreach (Transform root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null)) Walk(root, found);
        return found;
    }

    static void Walk(Transform t, List<GameObject> found)
    {
        // An inactive object ends the walk for its whole subtree, since none of its children can
        // be active in the hierarchy.
        if (!t.gameObject.activeInHierarchy) return;
        found.Add(t.gameObject);
        for (int i = 0; i < t.childCount; i++) Walk(t.GetChild(i), found);
    }

    /// <summary>What the screen shows that changed since the last look.</summary>
    public List<string> Screen()
    {
        var lines = new List<string>();
        string nowScene = SceneManager.GetActiveScene().name;
        if (nowScene != scene) lines.Add("== " + nowScene + " ==");
        scene = nowScene;

        // Destroyed panels compare equal to null in Unity, so they are removed from the shared set
        // before it is read.
        Scenes.panels.RemoveWhere(p => p == null);
        var nowOpen = new HashSet<GameObject>(Scenes.panels.Where(p => p != null && p.activeInHierarchy));
        // Closings are listed before openings. Both are found by comparing the panels active now
        // with those active at the last call.
        lines.AddRange(open.Where(p => p != null && !nowOpen.Contains(p)).Select(p => "[" + p.name + " closed]"));
        lines.AddRange(nowOpen.Where(p => !open.Contains(p)).Select(p => "[" + p.name + " opened]"));
        open = nowOpen;

        List<GameObject> onScreen = OnScreen();
        var nowTexts = new Dictionary<Text, string>();
        var nowBars = new Dictionary<Image, int>();
        var nowPictures = new Dictionary<Image, string>();
        foreach (GameObject go in onScreen)
        {
            Text text = go.GetComponent<Text>();
            // Empty texts are neither printed nor kept, so a text that goes empty and is then set
            // again is reported again.
            if (text != null && text.enabled && text.text != "")
            {
                nowTexts[text] = text.text;
                if (!texts.TryGetValue(text, out string old) || old != text.text) lines.Add(go.name + ": " + text.text);
            }
            Image image = go.GetComponent<Image>();
            if (image == null || !image.enabled) continue;
            // The fill is rounded to a percentage: 0.456 becomes 46. An image seen for the first
            // time is reported only if it is not at 100, so full bars stay quiet until they
            // change.
            int fill = nowBars[image] = (int)Math.Round(image.fillAmount * 100);
            if (bars.TryGetValue(image, out int was) ? was != fill : fill != 100) lines.Add(go.name + ": " + fill + "%");
            if (image.sprite == null) continue;
            // Only the part after the last '/' is kept, the same form FindButton matches against.
            string picture = nowPictures[image] = image.sprite.name.Split('/').Last();
            if (!pictures.TryGetValue(image, out string seen) || seen != picture) lines.Add(go.name + ": [" + picture + "]");
        }
        texts = nowTexts;
        bars = nowBars;
        pictures = nowPictures;

        foreach (Animator anim in UnityEngine.Object.FindObjectsOfType<Animator>())
        {
            // Triggers named "blink" are counted but never printed. Only animators that exist now
            // are looked at.
            lines.AddRange(anim.triggers.Skip(seenTriggers.TryGetValue(anim, out int seen) ? seen : 0).Where(t => t != "blink").Select(t => anim.name + " does: " + t));
            seenTriggers[anim] = anim.triggers.Count;
        }

        // Delay minutes are truncated by the int cast, so 90.9 minutes shows as 90. Any change
        // prints the whole list again, and an empty list prints "reminders cleared".
        string nowReminders = string.Join("\n", Reminders.Scheduled.Select(n =>
            "reminder in " + (int)n.Delay.TotalMinutes + " min: " + n.Title + " - " + n.Message));
        if (nowReminders != reminders) lines.AddRange((nowReminders == "" ? "reminders cleared" : nowReminders).Split('\n'));
        reminders = nowReminders;
        return lines;
    }
}
