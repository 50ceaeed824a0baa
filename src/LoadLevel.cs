/*
 * Clicking this object loads the scene named in level.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour {
	
	public string level;
	
	void OnMouseDown()
	{
		Application.LoadLevel(level);
	}
	
}
