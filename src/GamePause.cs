/*
 * One script serves the pause, resume and home buttons, chosen by doPause and doHome. Each click
 * flips Time.timeScale. A pause click pauses all spells-tagged audio, hides this object and the
 * trigger, and shows the menu, choosing the muted or normal sound icon from voluAudio's volume. A
 * resume click plays that audio again and restores the pause button and trigger. When doHome is
 * set, the click also loads level.
 */
using UnityEngine;

public class GamePause : MonoBehaviour {
	
	public bool pause;
	public bool doPause;
	public bool doHome;
	public GameObject thepause;	
	public GameObject block;
	public GameObject fond;	
	public GameObject play;	
	public GameObject sound;
	public GameObject home;
	public GameObject soundMute;
	public GameObject voluAudio;
	public GameObject trigger;
	public string level;
	public float volume;	
	private GameObject[] allSound;
	
	
	
	void Update() {
		// The spells-tagged list is fetched again each frame, so SoundOff and SoundOn reach spells
		// cast since the last frame.
		allSound = GameObject.FindGameObjectsWithTag ("spells");
	}
	
	void OnMouseDown()
	{
		
		volume = voluAudio.audio.volume;
		
		pause = togglePause();
		
		if(!doPause)
		{
			SoundOff ();
			transform.active = false;
			
			block.active = true;
			fond.active = true;	
			play.active = true;	
			home.active = true;				
			sound.active = true;	
			trigger.active = false;
			
			if(volume == 0)
			{
				sound.active = false;
				soundMute.active = true;
			}
			else
			{
				sound.active = true;
				soundMute.active = false;
			}			
			
		}
		
		if (doPause)
		{
			SoundOn ();
			thepause.SetActive (true);			
			block.active = false;	
			fond.active = false;	
			play.active = false;			
			home.active = false;			
			sound.active = false;
			soundMute.active = false;
			trigger.active = true;
		}		
		if (doHome)
		{
			Application.LoadLevel(level);
		}
	}
	
	void SoundOff()
	{
		if(allSound != null)
		{
			for(int i = 0; i < allSound.Length; i++)
			{
				allSound[i].audio.Pause();
			}
		}
	}
	
	void SoundOn()
	{
		if(allSound != null)
		{
			for(int i = 0; i < allSound.Length; i++)
			{
				allSound[i].audio.Play();
			}
		}
	}
	
	bool togglePause ()
	{        
		if (Time.timeScale == 0) {
			Time.timeScale = 1f;
			return false;
			
		} else {
			Time.timeScale = 0f;
			return true;
			
		}
	}
}
