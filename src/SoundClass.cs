/*
 * Pairs an AudioSource with a SoundName id, serializable for inspector lists.
 */
using UnityEngine;

[System.Serializable]
public class SoundClass
{
	public AudioSource soundClip;
	public SoundName id;
}
