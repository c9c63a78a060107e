/*
 * Swaps this object's SpriteRenderer sprite between the assigned laugh and cry images when Laugh
 * or Cry is called.
 */
using UnityEngine;

public class ChangeLips : MonoBehaviour
{
    public Sprite laugh;
    public Sprite cry;
	// Use this for initialization
	void Awake () {
	
	}
	
	public void Laugh()
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = laugh;
    }

    public void Cry()
    {
        gameObject.GetComponent<SpriteRenderer>().sprite = cry;
    }
}
