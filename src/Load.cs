/*
 * Clicking this object loads the scene named in load.
 */
using UnityEngine;

public class Load : MonoBehaviour 
{
	public string load;
	
	void OnMouseDown()
	{
		Application.LoadLevel(load);
	}
}
