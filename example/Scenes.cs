// The build's scenes, built in code as the Unity player would load them: the objects the scripts look up,
// their components, and the inspector values (private [SerializeField] fields too) set by reflection.
// Art and sound are blank placeholders.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder is run by Host with Awake held back, so every field set through Add is already in
/// place when the scripts wake.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // GetLink.myRatingUrl appends this identifier to the store link, so it is set before any
        // scene is built.
        Application.identifier = "com.example.rockpaperscissors";
        // Registration order gives the indices Application.loadedLevel reports: Init 0, Game 1,
        // Play 2, TwoPlayer 3.
        Host.AddScene("Init", Init);
        Host.AddScene("Game", Menu);
        // Play and TwoPlayer share one builder, and the flag picks the two-player layout.
        Host.AddScene("Play", () => Round(false));
        Host.AddScene("TwoPlayer", () => Round(true));
    }

    static void Init()
    {
        Camera();
        Add<InitManager>(Obj("InitManager"));
        GameObject adMob = Obj("AdMob");
        Add<GoogleMobileAdsDemoScript>(adMob);
        Add<DontDestroyOnLoad>(adMob);
        GameObject lovin = Obj("AppLovin");
        // Add finds fields by their exact name, private ones included, so each name here must
        // match the component's field.
        Add<Lovin>(lovin, "sdkKey", "applovin-sdk-key");
        Add<DontDestroyOnLoad>(lovin);
        Add<InAppBtn>(Obj("OpenIAB"));
        GameObject videos = Obj("WatchVideoHandler");
        // The label starts inactive, and the button "13" is its child, so the button stays hidden
        // until WatchVieo activates the label it is handed.
        GameObject notFound = Label("VideoNotFound", videos, 15.6f, 0, "No video available", false);
        Add<tk2dButton>(Obj("13", notFound, 0, -2));
        Add<WatchVieo>(videos, "unityAdsKey", "unity-ads-game-id", "VideoNotFound", notFound);
        Add<InitializeVungle>(Obj("Vungle"), "vungleKey", "vungle-app-id");
        GameObject soundManager = Obj("SoundManager");
        var sounds = new List<SoundClass>();
        // One child per SoundName value, named after it, with an AudioSource holding a clip of the
        // same name. For example, Tap gets a child "Tap" playing clip "Tap".
        foreach (SoundName id in Enum.GetValues<SoundName>())
        {
            sounds.Add(new SoundClass { soundClip = Add<AudioSource>(Obj(id.ToString(), soundManager), "clip", Clip(id.ToString())), id = id });
        }
        // The list is filled first and then handed to SoundManager whole, because Add sets each
        // field once at creation.
        Add<SoundManager>(soundManager, "Sounds", sounds);
        Add<GoogleAnalytics>(Obj("GoogleAnalytics"));
    }

    // The main menu.
    static void Menu()
    {
        Camera();
        // PlayButton is later passed to Dialogs as the one button to deactivate.
        GameObject play = Obj("PlayButton", null, 0, 1);
        Add<BoxCollider>(play);
        Add<MainMenuButtons>(Obj("MainMenuButtons"));
        Dialogs(play);
        Add<ChartBoostGeneric>(Obj("MainMenuAd"), "CallTypeName", ChartBoostGeneric.CallType.MainMenu);
        GameObject adPanel = Obj("AdDialogPanel", null, 0, 0, false);
        // Add returns the component, so .gameObject hands AdDialogHandler the banner object rather
        // than its SpriteRenderer. The same pattern appears below for the unlock icon, face and
        // sprites.
        Add<AdDialogHandler>(Obj("AdDialogController"), "mainBanner", Add<SpriteRenderer>(Obj("MainBanner", null, 0, -4), "sprite", Blank("banner")).gameObject,
            "adDialog", Label("AdDialog", adPanel, 0, 0, "Remove the ads?"));
        Obj("ad-free");
        Obj("Canvas Potrait");
        Add<CheckLink>(Obj("Check Links"));
        Obj("Banner1");
        Obj("Banner2");
        GameObject moreGames = Obj("MoreGames", null, 0, 3);
        Add<ActiveThisInScene>(moreGames);
        // Tiles land at x = i * 2 - 4, i.e. -2, 0 and 2. Each gets item number i and call name
        // "MoreGame" + i, e.g. MoreGame2 at x 0 with item 2.
        for (int i = 1; i <= 3; i++)
        {
            GameObject tile = Obj("MoreGame" + i, moreGames, i * 2 - 4, 0);
            Add<Image>(tile, "sprite", Blank("tile"));
            Add<MoreGamesForEnd>(tile, "itemNumber", i);
            Add<GAMoreGames>(tile, "callName", "MoreGame" + i);
        }
        Add<IAPCaller>(Obj("IAPCaller"));
        // Purchase buttons share y -3; premium sits at x -3 with in-app number 2, remove-ads at x
        // 3 with number 5.
        Purchase("BuyPremium", -3, 2);
        Purchase("BuyRemoveAds", 3, 5);
        GameObject unlock = Obj("UnlockButton", null, 5, 1);
        Add<Button>(unlock);
        Add<WatchVideoCaller>(Add<SpriteRenderer>(Obj("video", unlock), "sprite", Blank("lock")).gameObject);
        Add<UI_Button_WatchVideoHandler>(unlock);
        GameObject counter = Obj("WatchVideo100", null, 5, -1);
        // The counter's text field gets the child Text component, while Adsremoved gets the
        // counter object itself.
        Add<WatchVideo_100>(counter, "text", Add<Text>(Obj("VideoCount", counter), "text", "100"), "Adsremoved", counter);
        Add<ChangeLips>(Add<SpriteRenderer>(Obj("Face", null, 0, -2), "sprite", Blank("laugh")).gameObject, "laugh", Blank("laugh"), "cry", Blank("cry"));
        // The renderer starts on sprite0, the first of the three-sprite set, with sp as a separate
        // star sprite.
        Add<ChangeSprite>(Add<SpriteRenderer>(Obj("NextSprite", null, -5, 1), "sprite", Blank("sprite0")).gameObject,
            "sp", Blank("star"), "setOfSprites", new[] { Blank("sprite0"), Blank("sprite1"), Blank("sprite2") });
        Add<SpriteOnOff>(Add<SpriteRenderer>(Obj("Blink", null, -5, -1), "sprite", Blank("blink")).gameObject);
    }

    // One player against the CPU, or two players on one screen.
    static void Round(bool two)
    {
        Camera();
        GameObject controller = Obj("GameController");
        // The panel starts inactive. The score, best, new-best and replay labels and the game-end
        // ad are its children, so all of them stay hidden until the panel is activated.
        GameObject finish = Obj("FinishPanel", null, 0, 0, false);
        GameObject score = Label("GameScore", finish, -1, 1, "0");
        GameObject best = Label("BestScore", finish, 1, 1, "0");
        // The same label reads "Winner!" in two-player mode.
        GameObject newBest = Label("NewBest", finish, 0, 2, two ? "Winner!" : "New best!");
        Label("Replay", finish, 0, -2, "Play again");
        Add<ChartBoostGeneric>(Obj("GameEndAd", finish), "CallTypeName", ChartBoostGeneric.CallType.GameEnd);
        GameObject fader = Obj("Fader");
        // Color.clear makes Show skip the overlay (alpha 0) until Fader.fadeToBlack, which reads
        // this SpriteRenderer, raises alpha to 1.
        Add<SpriteRenderer>(fader, "sprite", Blank("black"), "color", Color.clear);
        Add<Fader>(fader);
        // Kept in the same order as the hands (rock, paper, scissors), with Draw last.
        GameObject[] winText =
        {
            Label("RockWins", null, 0, 2, "Rock wins!", false),
            Label("PaperWins", null, 0, 2, "Paper wins!", false),
            Label("ScissorWins", null, 0, 2, "Scissors win!", false),
            Label("Draw", null, 0, 2, "Draw!", false),
        };
        GameObject[] winners = { Label("Player1Wins", null, 0, -1, "Player 1 wins!", false), Label("Player2Wins", null, 0, 1, "Player 2 wins!", false) };
        // PlayerController shows handTextures[index], so index 0 (Btn-Rock) shows rock, 1 paper
        // and 2 scissors.
        Sprite[] hands = { Blank("rock"), Blank("paper"), Blank("scissors") };
        AudioClip tap = Clip("Tap");
        GameObject playerHand = Obj("PlayerHand", null, -2, 0);
        Add<SpriteRenderer>(playerHand);
        GameObject player = Obj("Player");
        // Player 1's set is built in both modes. Its names carry no suffix, which is what
        // PlayerController matches clicks against.
        GameObject buttons = Buttons("", -4);
        Add<AudioSource>(player);
        // PlayerController plays its tap through GetComponent<AudioSource>, hence the AudioSource
        // added to the same object just above.
        Add<PlayerController>(player, "GC", controller, "hand", playerHand, "handTextures", hands, "Twoplayer", two, "tapSfx", tap);
        GameObject cpu = Obj("CpuHand", null, 2, 0);
        Add<SpriteRenderer>(cpu);
        Add<AudioSource>(cpu);
        // hand is the CPU object itself, which carries the hand's SpriteRenderer. player1 lets
        // AIController reach the player's object.
        Add<AIController>(cpu, "GC", controller, "hand", cpu, "player1", player, "handTextures", hands, "Twoplayer", two, "tapSfx", tap);
        // Only two-player mode hands over button sets: player 1's at y -4 and player 2's, suffixed
        // "2", at y 4. PlayerController's name lookup doesn't match "Btn-Rock2" and the rest, so
        // player 1 cannot press them.
        GameObject[] sets = two ? new[] { buttons, Buttons("2", 4) } : new GameObject[0];
        Add<AudioSource>(controller);
        Add<GameController>(controller, "playerHand", playerHand, "cpuHand", cpu, "uiGameScore", score, "uiBestScore", best,
            "uiNewBestScore", newBest, "statusText", Label("Status", null, 0, 4, ""), "scoreUI", Label("Score", null, -4, 4, "Score: 0"),
            "timerBar", Label("Timer", null, 4, 4, "70 sec"), "finishPlane", finish, "fader", fader,
            "correctGuess", Clip("Correct"), "wrongGuess", Clip("Wrong"), "drawsound", Clip("Draw"), "StartSound", Clip("Start"),
            "startAnimObject", new GameObject[0], "Twoplayer", two, "particlesss", Obj("Particles", null, 0, 0, false),
            "Winnerstauts", winners, "WinText", winText, "controller", sets);
        Add<WatchVideoHandler>(Obj("RewardedTime", null, 4, 3), "RewardedBtn", controller);
        // Called with no arguments, so a round has no buttons to deactivate.
        Dialogs();
    }

    // Rock, paper and scissors buttons in a row, under one parent, as the controllers hide them.
    static GameObject Buttons(string suffix, float y)
    {
        GameObject set = Obj("Buttons" + suffix, null, 0, y);
        string[] names = { "Btn-Rock", "Btn-Paper", "Btn-Scissor" };
        // Buttons sit at x = i * 1.5 - 1.5, i.e. -1.5, 0 and 1.5. They use a 3D BoxCollider
        // because PlayerController finds them with Physics.Raycast.
        for (int i = 0; i < 3; i++) Add<BoxCollider>(Obj(names[i] + suffix, set, i * 1.5f - 1.5f, 0));
        return set;
    }

    /// <summary>
    /// All three dialogs start inactive. The params array is passed on as is, and is empty when no
    /// button is given.
    /// </summary>
    static void Dialogs(params GameObject[] buttonsToDeactivate)
    {
        Add<DialogHandler>(Obj("DialogController"), "ExitDialog", Label("ExitDialog", null, 0, 0, "Exit the game?", false),
            "RateUsDialog", Label("RateUsDialog", null, 0, 0, "Rate us?", false), "adFreeDialog", Label("AdFreeDialog", null, 0, 0, "Go ad-free?", false),
            "ButtonsToDeactivate", buttonsToDeactivate);
    }

    /// <summary>
    /// Purchase buttons get a 2D collider, unlike the 3D ones on the round buttons, plus an
    /// Animator and their in-app number.
    /// </summary>
    static void Purchase(string name, float x, int inappNumber)
    {
        GameObject button = Obj(name, null, x, -3);
        Add<BoxCollider2D>(button);
        Add<Animator>(button);
        Add<InAppPurchased>(button, "inappNumber", inappNumber);
    }

    static void Camera()
    {
        GameObject camera = Obj("Main Camera");
        // Host.Click subtracts this position from the target's, so a target at (0, 1, 0) is
        // clicked at screen point (0, 1, 10).
        camera.transform.position = new Vector3(0, 0, -10);
        Add<UnityEngine.Camera>(camera);
    }

    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        var g = new GameObject(name);
        // Parenting comes before the position is set, so x and y are relative to the parent.
        g.transform.SetParent(parent?.transform);
        g.transform.localPosition = new Vector3(x, y, 0);
        // An object made inactive here gets no Awake when the scene wakes, because Host.Wake skips
        // objects inactive in the hierarchy.
        g.SetActive(active);
        return g;
    }

    static GameObject Label(string name, GameObject parent, float x, float y, string text, bool active = true)
    {
        GameObject g = Obj(name, parent, x, y, active);
        // Every label is a TextMesh, which Show prints only when its text is not empty.
        Add<TextMesh>(g, "text", text);
        return g;
    }

    // Adds a component with its inspector values, given as name, value pairs.
    static T Add<T>(GameObject g, params object[] fields) where T : Component, new()
    {
        // Fields are looked up on T with GetField, public or not. A misspelt name gives null, and
        // the SetValue call then throws. A value of the wrong type also throws, and so does a name
        // left without a value.
        T c = g.AddComponent<T>();
        for (int i = 0; i < fields.Length; i += 2)
        {
            // Example: Add<InAppPurchased>(button, "inappNumber", 2) sets inappNumber to 2 on the
            // new component.
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(c, fields[i + 1]);
        }
        return c;
    }

    /// <summary>
    /// The name goes on the 1x1 texture, and the pivot is the centre.
    /// </summary>
    static Sprite Blank(string name) => Sprite.Create(new Texture2D(1, 1) { name = name }, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));

    /// <summary>
    /// Every clip is half a second long, whatever its name.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name, length = 0.5f };
}
