/*
 * Plays the second hand in a rock-paper-scissors round. In single-player mode playHand picks a
 * random sign; in two-player mode Update polls player two's tap or click, records the chosen sign
 * and, once player one's flag is also cleared, starts player one's playHand coroutine. Static
 * fields pass choices and move state between this class, PlayerController and GameController. Sign
 * indices 0, 1 and 2 stand for rock, paper and scissors, matching the button cases and indexing
 * handTextures.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AIController : MonoBehaviour
{
    /// <summary>
    /// Set true by playHand after the hand sprite shows its pick; reset to false in Awake.
    /// </summary>
    public static bool cpuHasMadeTheMove;
    public static bool cpuHandInsideScene;
    public static int cpuHandIndex;
    public GameObject GC;
    public GameObject hand;
    public GameObject player1;
    public Sprite[] handTextures;

    private Vector3 startingPosition;
    private Vector3 targetPosition;
    private float moveSpeed;
    private bool animFlag;
    /// <summary>
    /// True while player two still has to choose. A pick clears it, and Update then stops reading
    /// input.
    /// </summary>
    public static bool player2clicked = true;

    public bool Twoplayer;
    /// <summary>
    /// Player two's last pick (0 rock, 1 paper, 2 scissors). playHand copies it into cpuHandIndex
    /// in two-player mode.
    /// </summary>
    public static int valueSlectedby2;
    public AudioClip tapSfx;
  
    private GameObject btn_color;
    private RaycastHit hitInfo;
    private Ray ray;

    /// <summary>
    /// The statics outlive scene reloads, so they are reset here for each new round.
    /// </summary>
    void Awake()
    {
        player2clicked = true;
        cpuHasMadeTheMove = false;
        cpuHandInsideScene = false;
        moveSpeed = 1.5f;
        animFlag = false;
        cpuHandIndex = 0;
    }
    void Update()
    {
        // No input is read before the game starts or after it ends.
        if (GameController.gameIsFinished || !GameController.gameIsStarted)
        {
            return;
        }

            if (Twoplayer)
            {
                if (player2clicked)
                {
                    touchManager();
                }
            }
        
    }
    public void getBackToStartPosition()
    {
    }
    public IEnumerator playHand()
    {
        if (Twoplayer)
        {
            // No random pick here; the value was stored by touchManager when player two tapped.
            cpuHandIndex = valueSlectedby2;
            hand.GetComponent<SpriteRenderer>().sprite = handTextures[cpuHandIndex];
            cpuHasMadeTheMove = true;
        }
        else
        {
            GameController.canCpuMoveHand = false;
            // The int overload of Random.Range excludes its upper bound, so the result is 0, 1 or
            // 2.
            cpuHandIndex = UnityEngine.Random.Range(0, 3);
            hand.GetComponent<SpriteRenderer>().sprite = handTextures[cpuHandIndex];
            // Even a zero wait suspends the coroutine, so cpuHasMadeTheMove is set after the
            // sprite change rather than in the same step.
            yield return new WaitForSeconds(0.0f);
            cpuHasMadeTheMove = true;
        }
    }

    void touchManager()
    {
        // An ended first touch wins; a released left mouse button is the fallback. With neither,
        // the method returns, so the ray is only cast right after being set.
        if (Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Ended)
        {
            ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
        }
        else
        {
            if (Input.GetMouseButtonUp(0))
            {
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            }
            else return;
        }

        if (Physics.Raycast(ray, out hitInfo))
        {
            GameObject objectHit = hitInfo.transform.gameObject;
            switch (objectHit.name)
            {
                case "Btn-Rock2":
                    StartCoroutine(playSfx(tapSfx, 0.0f));
                    if (Twoplayer)
                    {
                        // Hiding the parent panel stops player two from choosing again this round.
                        objectHit.transform.parent.gameObject.SetActive(false);

                        player2clicked = false;
                        valueSlectedby2 = 0;

                        // Whichever side chooses last triggers the reveal, since both flags must
                        // be false.
                        if (!PlayerController.player1clicked && !player2clicked)
                        {
                            check();
                        }

                    }
                    break;

                case "Btn-Paper2":
                    StartCoroutine(playSfx(tapSfx, 0.0f));
                    if (Twoplayer)
                    {
                        objectHit.transform.parent.gameObject.SetActive(false);

                        player2clicked = false;
                        valueSlectedby2 = 1;

                        if (!PlayerController.player1clicked && !player2clicked)
                        {
                            check();
                        }

                    }
                    break;

                case "Btn-Scissor2":
                    StartCoroutine(playSfx(tapSfx, 0.0f));
                    if (Twoplayer)
                    {
                        objectHit.transform.parent.gameObject.SetActive(false);

                        player2clicked = false;
                        valueSlectedby2 = 2;
                        
                        if (!PlayerController.player1clicked && !player2clicked)
                        {
                            check();
                        }

                    }
                    break;

            }
        }
    }
    void check()
    {
            // Player one's hand is played with the choice PlayerController stored earlier.
            StartCoroutine(player1.GetComponent<PlayerController>().playHand(PlayerController.valueSlectedby1));
    }
    IEnumerator goToPosition(Vector3 from, Vector3 to, float s)
    {
        animFlag = true;
        float t = 0.0f;
        while (t < 1.0f)
        {
            t += Time.deltaTime * s;
            // SmoothStep clamps t, so an overshoot past 1 on the last frame still lands exactly on
            // the target.
            transform.position = new Vector3(Mathf.SmoothStep(from.x, to.x, t),
                                             Mathf.SmoothStep(from.y, to.y, t),
                                             Mathf.SmoothStep(from.z, to.z, t));
            yield return 0;
        }
        if (t >= 1.0f)
        {
            animFlag = false;
            // A final height below 8 marks the hand as inside the scene.
            if (transform.position.y < 8.0f)
            {
                cpuHandInsideScene = true;
            }
            else
            {
                cpuHandInsideScene = false;
            }
        }
    }
    IEnumerator playSfx(AudioClip _sfx, float _d)
    {
        yield return new WaitForSeconds(_d);
        // GetInt returns 0 for a missing key, so sound plays unless Soundval has been set to
        // another value.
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
