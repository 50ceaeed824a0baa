/*
 * Removes any collider tagged foe that enters this trigger.
 */
using UnityEngine;

public class Destroy : MonoBehaviour {
	
	void OnTriggerEnter2D(Collider2D col)
	{			
		if(col.CompareTag("foe"))
		{
			Destroy(col.gameObject);			
		}
	}
}
