/*
 * Registers itself as ProjectManager.activeInScene on Start. While ads are not removed, it hides
 * its object every frame outside scene index 1, and a true argument asks Check Links to run
 * CheckNow.
 */
using UnityEngine;

public class ActiveThisInScene : MonoBehaviour {

	void Start () {
        ProjectManager.activeInScene = this;
	}

    public void ActivateThisObject(bool value)
    {
        if (!ProjectManager.isRemoveAdsPurchased())
        {
            if (value == false)
            {
                this.gameObject.SetActive(false);
            }
            else
            {
                GameObject.Find("Check Links").GetComponent<CheckLink>().SendMessage("CheckNow");
            }
        }
    }

    void Update()
    {
        if (Application.loadedLevel != 1)
        {
            ActivateThisObject(false);
        }
    }

}
