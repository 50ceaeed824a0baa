using UnityEngine;

public class dELETTRACH : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
		// Tag lookup is case-sensitive, so this matches Foe, not foe.
		Destroy (GameObject.FindWithTag("Foe"));
	}
}
