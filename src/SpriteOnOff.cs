/*
 * Blinks this object's SpriteRenderer, or its UI Image when there is no SpriteRenderer, by
 * toggling enabled in a looping coroutine started on enable, unless OnOffOnClick is set, in which
 * case clicks toggle only a SpriteRenderer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class SpriteOnOff : MonoBehaviour
{
    public bool onOffRandomly;
    public bool OnOffOnClick;
    [Range(0, 5)]
    public float onOffAfterTime = 1f;
    public float minRange = 0.2f, maxRange = 0.8f;
    private void OnEnable()
    {
        if (onOffRandomly)
        {
            // Picks a fresh interval between minRange and maxRange each time the object is
            // enabled.
            onOffAfterTime = Random.Range(minRange, maxRange);
        }
        if (!OnOffOnClick)
            StartCoroutine(ChangeSprite());
    }
    public IEnumerator ChangeSprite(){
        while (true){
            if (this.gameObject.GetComponent<SpriteRenderer> () != null) {
                if (this.gameObject.GetComponent<SpriteRenderer> ().enabled == false) {
                    this.gameObject.GetComponent<SpriteRenderer> ().enabled = true;
                } else {
                    this.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
                    // Only the hide step waits this long; with onOffAfterTime 1 the object stays
                    // off 1.3 s and on 0.3 s, counting the wait below.
                    yield return new WaitForSeconds (onOffAfterTime);
                }
            } else {
                if (this.gameObject.GetComponent<Image> ().enabled == false) {
                    this.gameObject.GetComponent<Image> ().enabled = true;
                } else {
                    this.gameObject.GetComponent<Image> ().enabled = false;
                    yield return new WaitForSeconds (onOffAfterTime);
                }
            }
            yield return new WaitForSeconds (0.3f);
        }
    }
    public void OnClickSpriteOnOff(){
        // An Image-only object is left unchanged here.
        if (this.gameObject.GetComponent<SpriteRenderer> () != null) {
            if (this.gameObject.GetComponent<SpriteRenderer> ().enabled == false) {
                this.gameObject.GetComponent<SpriteRenderer> ().enabled = true;
            } else {
                this.gameObject.GetComponent<SpriteRenderer> ().enabled = false;
            }
        }
    }
}
