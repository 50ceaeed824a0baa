using UnityEngine;

/// <summary>
/// Clicking unlocks level noScene; the flag reaches PlayerPrefs on the next Update.
/// </summary>
public class Saving : MonoBehaviour {

	public int [] scenes;
	public int noScene;

	// Use this for initialization
	void Start () {
	
		for(int i=0; i< scenes.Length; i++)
			scenes[i] = PlayerPrefs.GetInt ("Scene" + i.ToString());
		
	}
	
	// Update is called once per frame
	void Update () {

		// Rewrites every key each frame so the click lands in storage promptly.
		for(int i = 0; i < scenes.Length; i ++)
		{
			
			PlayerPrefs.SetInt("Scene" + i, scenes[i]);
		}
	
	}



	void OnMouseDown()
	{
		// noScene must be below scenes.Length or this throws.
		scenes[noScene]=1;
	}


}
