using UnityEngine;

public class CollisionMouse : MonoBehaviour
{		
	
	
	
	
	/// <summary>
	/// Clears the zone flag every frame; EnterZone sets it again while the cursor is over the zone.
	/// </summary>
	void Update ()
	{
		EnterZone.on = false;		
	}
	
	
	

	
}
