/*
 * Loads PlayerPrefs keys Scene0 onward into scenes, saves them back every frame, and on click
 * zeroes them all and hides each level object.
 */
using UnityEngine;

public class Reset : MonoBehaviour
{
	public GameObject[] level;
	public int [] scenes;


	void Start( )
	{

		for(int i=0; i< scenes.Length; i++)
			scenes[i] = PlayerPrefs.GetInt ("Scene" + i.ToString());
	}
		

	// Update is called once per frame
	void Update ()
	{
		for(int i = 0; i < scenes.Length; i ++)
		{

			PlayerPrefs.SetInt("Scene" + i.ToString(), scenes[i]);

		}


	}



	void OnMouseDown()
	{
		for(int i = 0; i < scenes.Length; i ++)
		{
			scenes[i] = 0;
			// level must be at least as long as scenes, since both share the index.
			level[i].active = false;
		}
	}
}
