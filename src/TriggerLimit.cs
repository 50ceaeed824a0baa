/*
 * Destroys any overlapping spells-tagged object and sends foe-tagged ones back to walking.
 */
using UnityEngine;

public class TriggerLimit : MonoBehaviour {

	void OnTriggerStay2D(Collider2D col)
	{
		if(col.CompareTag("spells"))
		{
			Destroy(col.gameObject);
		}
		if(col.CompareTag("foe"))
		{
		Foe foe=col.GetComponent<Foe>();
		foe.EnterWalk();
		}
	}
}
