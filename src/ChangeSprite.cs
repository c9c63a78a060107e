/*
 * Swaps this object's SpriteRenderer sprite, either to one fixed sprite or stepping through an
 * array in order.
 */
using UnityEngine;

public class ChangeSprite : MonoBehaviour {
	public Sprite sp;
    public Sprite[] setOfSprites;
    int current = 0;
	void Start () {
    }
	public void Change(){
		this.gameObject.GetComponent<SpriteRenderer> ().sprite = sp;
	}
    public void ChangeNextSprite()
    {
        this.gameObject.GetComponent<SpriteRenderer>().sprite = setOfSprites[current];
        // Advances so the next call shows the following array entry.
        current++;
    }
}
