using UnityEngine;
using System.Collections;

public class Fader : MonoBehaviour
{
    /// <summary>
    /// Takes the sprite from clear to opaque black in half a second, within the 0.9s the game waits.
    /// </summary>
    public IEnumerator fadeToBlack()
    {
        SpriteRenderer sr = GetComponent<SpriteRenderer>();
        float t = 0.0f;
        while (t < 1.0f)
        {
            t += Time.deltaTime * 2f;
            sr.color = new Color(0f, 0f, 0f, Mathf.SmoothStep(0f, 1f, t));
            yield return 0;
        }
    }
}
