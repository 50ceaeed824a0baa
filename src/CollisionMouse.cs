using UnityEngine;

public class CollisionMouse : MonoBehaviour
{		
	
	
	
	
	/// <summary>
	/// Clears the zone flag when the cursor enters this object, such as the pause block over the zone.
	/// </summary>
	void OnMouseEnter ()
	{
		EnterZone.on = false;		
	}
	
	
	

	
}
