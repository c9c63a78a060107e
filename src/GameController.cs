/*
 * Runs a timed match of a three-choice game in which each choice beats one other choice, cycling
 * through indices 0, 1 and 2. Each frame, Update counts the shared remainingTime down. When it
 * reaches zero, setGameFinish fades the screen and shows either the single-player score against
 * the stored best, or the two players' win tallies. Other scripts start checkResult with both
 * players' choice indices. It shows the outcome, then clears the static flags of PlayerController
 * and AIController so the next round can be played. Awake must reset the static fields before
 * Start begins the timer, because statics keep their values across scene loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
public class GameController : MonoBehaviour
{
    /// <summary>
    /// Static so the player and opponent scripts can read the round state without a reference to
    /// this object.
    /// </summary>
    public static bool gameIsStarted = false;
    public static bool gameIsFinished = false;
    public static bool canCpuMoveHand = false;

    public static int score = 0;
    public static int scoreStreak = 0;
    public static int player1wins = 0;
    public static int player2wins = 0;

    public GameObject playerHand;
    public GameObject cpuHand;

    /// <summary>
    /// Counted in seconds and shared statically. Each frame, runTimerBar caps it at availableTime
    /// and then lowers it.
    /// </summary>
    public static float remainingTime;
    public float availableTime = 70f;
    public int bonusTime = 2;
    public int lossTime = 3;

    public GameObject uiGameScore;
    public GameObject uiBestScore;
    public GameObject uiNewBestScore;
    public GameObject statusText;
    public GameObject scoreUI;
    public GameObject timerBar;
    public GameObject finishPlane;
    public GameObject fader;
    GameObject AdManagerObject;
    public AudioClip correctGuess;
    public AudioClip wrongGuess;
    public AudioClip drawsound;
    public AudioClip StartSound;
    public GameObject[] startAnimObject;
    public bool Twoplayer;
    public GameObject particlesss;
    public GameObject[] Winnerstauts;
    public GameObject[] WinText;
    public GameObject[] controller;
    private RaycastHit hitInfo;
    private Ray ray;




    /// <summary>
    /// Statics outlive a scene reload, so the round state, the single-play score and the two
    /// players' tallies are zeroed here before a new game.
    /// </summary>
    void Awake()
    {
        gameIsStarted = false;
        gameIsFinished = false;
        score = 0;
        scoreStreak = 0;
        player1wins = 0;
        player2wins = 0;
        remainingTime = availableTime;
        finishPlane.SetActive(false);
        uiNewBestScore.SetActive(false);


    }
    /// <summary>
    /// The start sound has no delay, and the timer runs from the first Update after gameIsStarted
    /// is set.
    /// </summary>
    void Start()
    {

        StartCoroutine(playSfx(StartSound, 0f));

        StartCoroutine(startTheGame());


    }

    public IEnumerator startTheGame()
    {

        gameIsStarted = true;
        yield return new WaitForSeconds(2.5f);


    }

    void Update()
    {

        // Touches and clicks are handled even before the game has started.
        touchManager();

        if (!gameIsStarted)
        {
            return;
        }
        runTimerBar();

        // Releasing T sets the clock to 2 seconds, so the match ends about two seconds later.
        if (Input.GetKeyUp(KeyCode.T) == true)
        {
            remainingTime = 2;
        }
    }

    private void touchManager()
    {
        // Only the first touch counts, and only when it ends. A mouse release is the fallback, and
        // with neither input the method returns before any raycast.
        if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Ended)
        {
            ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        }
        else
        {
            return;
        }

        // The ray comes from the main camera and hits only objects that have colliders.
        if (Physics.Raycast(ray, out hitInfo))
        {
            GameObject objectHit = hitInfo.transform.gameObject;
            switch (objectHit.name)
            {
                case "StartButton":
                    break;
            }

        }
    }

    void runTimerBar()
    {
        // gameIsFinished is set before setGameFinish starts, so this guard keeps the finish
        // coroutine from starting again on later frames.
        if (!gameIsStarted || gameIsFinished)
        {
            return;
        }
        if (remainingTime <= 0)
        {
            gameIsFinished = true;

            StartCoroutine(setGameFinish());
            return;
        }
        // The cap also covers time added by a rewarded video. For example, 69.5 plus a bonus of 2
        // gives 71.5, which is cut back to 70.
        if (remainingTime > availableTime)
        {
            remainingTime = availableTime;
        }
        remainingTime -= Time.deltaTime;


        // Rounded for display only. For example, 3.6 seconds left shows "4 sec".
        timerBar.GetComponent<TextMesh>().text = Mathf.RoundToInt(remainingTime).ToString() + " sec";
    }

    /// <summary>
    /// The finish panel appears about 1.8 seconds after time runs out: a 0.9-second pause, then the
    /// fade starts, then another 0.9 seconds.
    /// </summary>
    IEnumerator setGameFinish()
    {
        yield return new WaitForSeconds(0.9f);
        StartCoroutine(fader.GetComponent<Fader>().fadeToBlack());
        yield return new WaitForSeconds(0.9f);
        finishPlane.SetActive(true);

        if (Twoplayer == true)
        {
            // In two-player mode, the score and best-score fields show player 1's and player 2's
            // win counts.
            uiGameScore.GetComponent<TextMesh>().text = GameController.player1wins.ToString();
            uiBestScore.GetComponent<TextMesh>().text = GameController.player2wins.ToString();

            // uiNewBestScore serves as the winner marker here. It stays put for player 1, moves to
            // height 0.019 for player 2, and its text changes to "Tie!" on a draw.
            if (GameController.player1wins > GameController.player2wins)
            {
                uiNewBestScore.SetActive(true);

            }
            else if (GameController.player1wins < GameController.player2wins)
            {
                uiNewBestScore.SetActive(true);
                uiNewBestScore.transform.position = new Vector3(uiNewBestScore.transform.position.x, 0.019f, uiNewBestScore.transform.position.z);
            }
            else
            {
                uiNewBestScore.SetActive(true);
                uiNewBestScore.GetComponent<TextMesh>().text = "Tie!";

            }

        }
        else
        {
            uiGameScore.GetComponent<TextMesh>().text = GameController.score.ToString();


            // If no best score is stored, the default 0 is used, so any positive first score
            // becomes the best.
            int best = PlayerPrefs.GetInt("BestScore", 0);
            if (GameController.score > best)
            {
                PlayerPrefs.SetInt("BestScore", GameController.score);
                uiNewBestScore.SetActive(true);


            }
            // This is read after the possible write, so the display shows the new best in the same
            // frame.
            uiBestScore.GetComponent<TextMesh>().text = PlayerPrefs.GetInt("BestScore").ToString();

        }
    }

    /// <summary>
    /// Player and opponent indices must be 0 to 2. WinText entries 0 to 2 belong to the winning
    /// choice and entry 3 to a draw, so the array needs at least four entries. For example, player
    /// 1 against opponent 0 is a player win and shows WinText[1].
    /// </summary>
    public IEnumerator checkResult(int playerIndex, int cpuIndex)
    {
        particlesss.SetActive(true);


        if (Twoplayer == true)
        {
            controller[0].SetActive(true);
            controller[1].SetActive(true);

        }
        // A draw clears both winner markers and resets the streak, and it changes no score or
        // tally.
        if (playerIndex == cpuIndex)
        {
            if (Twoplayer == true)
            {
                Winnerstauts[0].SetActive(false);
                Winnerstauts[1].SetActive(false);

            }
            StartCoroutine(playSfx(drawsound, 0.1f));
            scoreStreak = 0;

            WinText[3].SetActive(true);
            yield return new WaitForSeconds(1f);
            WinText[3].SetActive(false);
        }
        else if ((playerIndex == 0 && cpuIndex == 2) || (playerIndex == 1 && cpuIndex == 0) || (playerIndex == 2 && cpuIndex == 1))
        {
            if (Twoplayer == true)
            {
                Winnerstauts[0].SetActive(true);
                Winnerstauts[1].SetActive(false);
                // In two-player mode, either player's win plays the correct-guess sound, so
                // neither side gets the losing sound.
                StartCoroutine(playSfx(correctGuess, 0.1f));

            }
            if (Twoplayer == false)
            {
                StartCoroutine(playSfx(correctGuess, 0.1f));
            }

            WinText[playerIndex].SetActive(true);
            yield return new WaitForSeconds(1f);
            WinText[playerIndex].SetActive(false);

            if (Twoplayer == true)
            {
                player1wins++;
            }
            else
            {
                yield return new WaitForSeconds(0.1f);
                // Points are 1 + streak before the increment, and the streak caps at 3.
                // Consecutive wins pay 1, 2, 3, 4, 4, and so on; a draw or a loss ends the streak.
                setScore(1 + scoreStreak);
                scoreStreak++;
                if (scoreStreak > 3)
                {
                    scoreStreak = 3;
                }
            }

        }
        else
        {
            if (Twoplayer == true)
            {
                Winnerstauts[0].SetActive(false);
                Winnerstauts[1].SetActive(true);
                StartCoroutine(playSfx(correctGuess, 0.1f));
            }

            if (Twoplayer == false)
            {
                StartCoroutine(playSfx(wrongGuess, 0.1f));
                // Only single play has a streak to break. A two-player loss adds to player2wins
                // instead.
                scoreStreak = 0;
            }

            WinText[cpuIndex].SetActive(true);
            yield return new WaitForSeconds(1f);
            WinText[cpuIndex].SetActive(false);

            if (Twoplayer == true)
            {
                player2wins++;

            }

        }
        // If time ran out during this round, the pause and the start sound are skipped, so the
        // finish sequence is not delayed.
        if (!gameIsFinished)
        {
            yield return new WaitForSeconds(2f);
            StartCoroutine(playSfx(StartSound, 0f));
        }

        if (Twoplayer == true)
        {
            Winnerstauts[0].SetActive(false);
            Winnerstauts[1].SetActive(false);

        }


        // These resets come last, after the result has been shown, so neither side can start the
        // next round while the result text is still on screen.
        AIController.cpuHasMadeTheMove = false;
        PlayerController.playerHasMadeTheMove = false;
        canCpuMoveHand = true;
        PlayerController.Clicked = true;
        AIController.player2clicked = true;
        PlayerController.player1clicked = true;
    }

    /// <summary>
    /// Sent by WatchVideoHandler after a rewarded video: adds the bonus time.
    /// </summary>
    void RewrdedTimeadded()
    {
        // The cap to availableTime is applied by runTimerBar on the next frame.
        remainingTime += bonusTime;
    }

    /// <summary>
    /// Adds to the running score rather than replacing it, and refreshes the on-screen label.
    /// </summary>
    public void setScore(int s)
    {
        score += s;
        scoreUI.GetComponent<TextMesh>().text = "Score: " + score.ToString();
    }



    /// <summary>
    /// Grows the button by 10% on x and y over about 1/8 second, then shrinks it back over about
    /// 1/10 second. Z is left unchanged. SmoothStep clamps t, so the first loop ends exactly at the
    /// larger scale.
    /// </summary>
    IEnumerator animateButton(GameObject _btn)
    {
        Vector3 startingScale = _btn.transform.localScale;
        Vector3 destinationScale = startingScale * 1.1f;
        print("ok...");
        float t = 0.0f;
        while (t <= 1.0f)
        {
            t += Time.deltaTime * 8f;
            _btn.transform.localScale = new Vector3(Mathf.SmoothStep(startingScale.x, destinationScale.x, t), Mathf.SmoothStep(startingScale.y, destinationScale.y, t), _btn.transform.localScale.z);
            yield return 0;

        }
        float r = 0f;
        if (_btn.transform.localScale.x >= destinationScale.x)
        {
            while (r <= 1.0f)
            {
                r += Time.deltaTime * 10f;
                _btn.transform.localScale = new Vector3(Mathf.SmoothStep(destinationScale.x, startingScale.x, r), Mathf.SmoothStep(destinationScale.y, startingScale.y, r), _btn.transform.localScale.z);
                yield return 0;

            }
        }


    }
    /// <summary>
    /// Waits d seconds, then moves g's local position from one point to the other over about 1/s
    /// seconds. For example, s = 2 takes half a second.
    /// </summary>
    IEnumerator moveToPosition(GameObject g, Vector3 from, Vector3 to, float d, float s)
    {
        yield return new WaitForSeconds(d);
        float t = 0.0f;
        while (t < 1.0f)
        {
            t += Time.deltaTime * s;
            g.transform.localPosition = new Vector3(Mathf.SmoothStep(from.x, to.x, t), Mathf.SmoothStep(from.y, to.y, t), Mathf.SmoothStep(from.z, to.z, t));
            yield return 0;

        }


    }

    /// <summary>
    /// Sound plays only when the "Soundval" preference is 0, and a missing key reads as 0. A clip
    /// that is already playing is not restarted.
    /// </summary>
    IEnumerator playSfx(AudioClip _sfx, float _d)
    {
        yield return new WaitForSeconds(_d);
        if (PlayerPrefs.GetInt("Soundval") == 0)
        {
            GetComponent<AudioSource>().clip = _sfx;
            if (!GetComponent<AudioSource>().isPlaying)
            {
                GetComponent<AudioSource>().Play();
            }
        }
    }



}
