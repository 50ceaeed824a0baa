/*
 * Static on is true while the cursor is over this object. on2 copies it each frame.
 */
using UnityEngine;

public class EnterZone : MonoBehaviour
{ 
    public static bool on;
	public bool on2;
	
	void Update ()
	{		
		on2 = on;
	
	}
	
	void OnMouseEnter()
	{
		on = true;
		
	}
	
	void OnMouseExit()
	{
		
		on = false;
	}
}
