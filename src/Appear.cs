using UnityEngine;

/// <summary>
/// Shows or hides each level object from its saved unlock flag; level must be at least as long as
/// scenes.
/// </summary>
public class Appear : MonoBehaviour {

	public GameObject[] level;
	public int [] scenes;

	// Use this for initialization
	void Start () {
	
		// Missing keys read as 0, so a level never saved starts hidden.
		for(int i=0; i< scenes.Length; i++)
			scenes[i] = PlayerPrefs.GetInt ("Scene" + i.ToString());
	
	}
	
	// Update is called once per frame
	void Update () {

		for(int i=0; i < scenes.Length; i++)
		{
			// Any saved value other than 0 or 1 leaves that level's active state untouched.
			if(scenes[i] == 1)
			{
				level[i].active=true ;
			}

			if(scenes[i] == 0)
			{
				level[i].active=false;
			}
		}
	
	}
}
