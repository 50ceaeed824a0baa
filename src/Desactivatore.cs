/*
 * Deactivates every object in other each time this is enabled.
 */
using UnityEngine;

public class Desactivatore : MonoBehaviour
{	
	public GameObject[] other;
	public bool on;
	
	void OnEnable ()
	{
		for (var i = 0; i < other.Length; i++) {
			other[i].active = false;		
		}		
	}
}
