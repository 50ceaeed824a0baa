/*
 * Each frame, a Fire1 press while EnterZone.on is false spawns the nO marker at the cursor, mapped
 * 21 units in front of the main camera.
 */
using UnityEngine;


public class NoClick : MonoBehaviour{


	public GameObject nO;

	void Update(){

		Vector3 position = Input.mousePosition;
		position.z = 21f;
		
		Vector3 worldPoint = Camera.main.ScreenToWorldPoint (position);

		if (Input.GetButtonDown("Fire1")) 
		{
			if(EnterZone.on == false){
			Instantiate (
				nO, 
				new Vector3 (worldPoint.x, 
				             worldPoint.y, 
				             worldPoint.z), 
				Quaternion.identity
				);}
			}


	}
}
