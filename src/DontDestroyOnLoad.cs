/*
 * Persists this object across scene loads, destroying it when over two instances exist.
 */
using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour 
{
	void Awake () {
		DontDestroyOnLoad (gameObject);
		if (FindObjectsOfType<DontDestroyOnLoad> ().Length > 2) {
			Debug.Log ("More than 1");
			Destroy (gameObject);
		}
	}
	void Update () {
	}
}
