using UnityEngine;

public class CollisionImpact : MonoBehaviour {	
	void Start () 
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	/// <summary>
	/// Only logs; it has no gameplay effect.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col)
	{
		Debug.Log("couco");


	}
}
