// The start: registers the build's scenes, always starts scene 0 ("Init"), as the Unity player does, and turns
// the commands read from standard input into what the Unity player would pass the scripts.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

// Registers the scene builders, starts Init and runs its first frame, then executes one command
// per input line until input runs out or Host.quit is set. Each line is trimmed and split on
// spaces, the first word picks the case, and the object named by the rest is looked up with
// GameObject.Find before the switch. click, key, wait and load drive frames through Host. send
// calls a method on a named object and then runs one frame. pref writes PlayerPrefs, and show
// prints what is on screen.
Scenes.Register();
Host.Start("Init");
// Host.Start only builds and wakes the scene (Awake, OnEnable); this frame is what runs the first
// Start and Update calls.
Host.Frame();
string line;
while (!Host.quit && (line = Console.ReadLine()) != null)
{
    string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0) continue;
    // rest is everything after the command word with inner spaces kept, so "click Canvas Potrait"
    // looks up the whole name "Canvas Potrait".
    string rest = line.Trim().Substring(words[0].Length).Trim();
    // Only click takes its name from the whole remainder; every other command takes the second
    // word. With no argument, target stays null.
    GameObject target = words.Length > 1 ? GameObject.Find(words[0] == "click" ? rest : words[1]) : null;
    switch (words[0])
    {
        // What was bought or earned is recorded by the game itself: no command writes it.
        case "send" when words.Length > 2 && (words[2] == "VideoWatched" || words[2] == "RewrdedTimeadded"):
        // ProjectManager.isRemoveAdsPurchased reads RemoveAds == 1 as ads removed, so "pref
        // RemoveAds 1" is refused here.
        case "pref" when words.Length > 1 && (words[1] == "RemoveAds" || words[1] == "VideoCount"):
            Console.WriteLine("Only a finished video or a purchase sets that");
            break;
        case "click" when target != null:
            Host.Click(target);
            break;
        case "send" when target != null && words.Length > 2:
            // A fourth word becomes the message argument through Value, e.g. "send NAME METHOD 3"
            // passes the int 3.
            if (words.Length > 3) target.SendMessage(words[2], Value(words[3]));
            else target.SendMessage(words[2]);
            Host.Frame();
            break;
        case "key":
            // The word must match a KeyCode member name exactly, e.g. "key Escape".
            Host.Key(Enum.Parse<KeyCode>(words[1]));
            break;
        case "wait":
            // The invariant culture makes "wait 1.5" mean one and a half seconds whatever the
            // system locale. Host.Run turns the seconds into a whole number of frames.
            Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
            break;
        case "pref":
            // The value is whatever follows the key, spaces included. "pref Soundval 1" stores the
            // int 1 with SetInt, while text that is not an integer is stored as a string.
            string value = rest.Substring(words[1].Length).Trim();
            if (int.TryParse(value, out int number)) PlayerPrefs.SetInt(words[1], number);
            else PlayerPrefs.SetString(words[1], value);
            break;
        case "show":
            Show();
            break;
        case "load" when words.Length > 1:
            Host.Load(words[1]);
            break;
        // Reached when a guarded click or send case above fails, e.g. "click Nothing" prints "No
        // active object named Nothing".
        case "click":
        case "send":
            Console.WriteLine("No active object named " + (words[0] == "click" ? rest : words.Length > 1 ? words[1] : "?"));
            break;
        default:
            Console.WriteLine("Commands: click NAME, key NAME, send NAME METHOD [VALUE], wait SECONDS, pref KEY VALUE, load SCENE, show");
            break;
    }
}

// Tries int before bool, so "1" gives the int 1, "true" or "True" gives the bool, and anything
// else stays a string.
static object Value(string word)
{
    if (int.TryParse(word, out int i)) return i;
    if (bool.TryParse(word, out bool b)) return b;
    return word;
}

// The renderer's stand-in: the active texts and the sprites shown.
static void Show()
{
    // Prints at most one line per component, trying TextMesh, Text, SpriteRenderer and Image in
    // that order. Sprites need an enabled renderer and alpha above 0. An Image shows its
    // overrideSprite if set, otherwise its sprite.
    foreach (Component c in UnityEngine.Object.FindObjectsOfType<Component>())
    {
        // An empty TextMesh prints nothing, while a UI Text is printed even when empty. An unnamed
        // Image sprite is described by its texture size, e.g. "1x1 image".
        if (c is TextMesh mesh && mesh.text != "") Console.WriteLine("  " + c.name + ": " + mesh.text);
        else if (c is Text text) Console.WriteLine("  " + c.name + ": " + text.text);
        else if (c is SpriteRenderer sr && sr.enabled && sr.sprite != null && sr.color.a > 0) Console.WriteLine("  " + c.name + " [" + sr.sprite.name + "]");
        else if (c is Image image && image.enabled && (image.overrideSprite ?? image.sprite) is Sprite shown)
            Console.WriteLine("  " + c.name + " [" + (shown.name ?? shown.texture.width + "x" + shown.texture.height + " image") + "]");
    }
}
