using System.Collections;
using UnityEngine;

/// <summary>
/// Player 1's side, the twin of AIController: reads "Btn-Rock", "Btn-Paper" and "Btn-Scissor" (0, 1, 2) and
/// plays the round against the CPU, or against player 2 in two-player mode.
/// </summary>
public class PlayerController : MonoBehaviour
{
    public static bool player1clicked = true;
    public static int valueSlectedby1;
    public static bool playerHasMadeTheMove;
    // One-player click lock: a pick clears it and GameController.checkResult sets it again.
    public static bool Clicked = true;
    public GameObject GC;
    public GameObject hand;
    public Sprite[] handTextures;
    public bool Twoplayer;
    public AudioClip tapSfx;

    private RaycastHit hitInfo;
    private Ray ray;

    void Awake()
    {
        // Static fields outlive a scene reload, so Awake resets them for each new game.
        player1clicked = true;
        playerHasMadeTheMove = false;
        Clicked = true;
        valueSlectedby1 = 0;
    }

    void Update()
    {
        if (GameController.gameIsFinished || !GameController.gameIsStarted)
        {
            return;
        }
        if (Twoplayer ? player1clicked : Clicked)
        {
            touchManager();
        }
    }

    void touchManager()
    {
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

        if (Physics.Raycast(ray, out hitInfo))
        {
            GameObject objectHit = hitInfo.transform.gameObject;
            int index = System.Array.IndexOf(new[] { "Btn-Rock", "Btn-Paper", "Btn-Scissor" }, objectHit.name);
            if (index < 0)
            {
                return;
            }
            StartCoroutine(playSfx(tapSfx, 0.0f));
            if (Twoplayer)
            {
                // Hides player 1's button set; whichever player chooses second starts the round.
                objectHit.transform.parent.gameObject.SetActive(false);
                player1clicked = false;
                valueSlectedby1 = index;
                if (!AIController.player2clicked && !player1clicked)
                {
                    StartCoroutine(playHand(valueSlectedby1));
                }
            }
            else
            {
                Clicked = false;
                StartCoroutine(playHand(index));
            }
        }
    }

    /// <summary>
    /// Shows player 1's hand, lets the CPU (or player 2) show its own, then has GameController judge the round.
    /// </summary>
    public IEnumerator playHand(int index)
    {
        hand.GetComponent<SpriteRenderer>().sprite = handTextures[index];
        playerHasMadeTheMove = true;
        GameController gameController = GC.GetComponent<GameController>();
        StartCoroutine(gameController.cpuHand.GetComponent<AIController>().playHand());
        while (!AIController.cpuHasMadeTheMove)
        {
            yield return null;
        }
        gameController.StartCoroutine(gameController.checkResult(index, AIController.cpuHandIndex));
    }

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
