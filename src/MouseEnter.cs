/*
 * Static flag that is true while the cursor is over this object's collider.
 */
using UnityEngine;

public class MouseEnter : MonoBehaviour {
	
	public static bool on;
	
	void OnMouseEnter()
	{		
		on = true;
		
	}
	void OnMouseExit()
	{
		on = false;
	}
}
