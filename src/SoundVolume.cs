/*
 * On click, hides this object, shows iconSound and applies volume to the sound's audio;
 * activeSound is true only while volume is zero.
 */
using UnityEngine;

public class SoundVolume : MonoBehaviour
{
	public float volume;
	public GameObject sound;
	public GameObject iconSound;
	public bool activeSound;

	void OnMouseDown ()
	{
		gameObject.active = false;
		iconSound.active = true;
		sound.audio.volume = volume;
	}

	// Update is called once per frame
	void Update ()
	{
	if (volume == 0)
	{
	activeSound=true;
	}
	else
	{
	activeSound=false;
	}
	}
}
