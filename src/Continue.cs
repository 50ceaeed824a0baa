/*
 * Clicking this object closes the pause menu: the pause button reappears, and the block,
 * background, play, home and sound objects are hidden.
 */
using UnityEngine;

public class Continue : MonoBehaviour {
	
	public GameObject pause;
	public GameObject block;
	public GameObject fond;
	public GameObject play;
	public GameObject home;
	public GameObject sound;
	
	
	void OnMouseDown()
	{
		pause.SetActive(true);
		block.SetActive(false);
		fond.SetActive(false);
		play.SetActive(false);
		home.SetActive(false);
		sound.SetActive(false);	
	}
	
	/// <summary>
	/// Returns true when it resumes time.
	/// </summary>
	bool togglePause ()
	{        
		if (Time.timeScale == 0) {
			Time.timeScale = 1f;
			return true;
			
		} else {
			Time.timeScale = 0f;			
			return false;
			
		}
	}
}
