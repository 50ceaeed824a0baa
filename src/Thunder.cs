/*
 * When created, reveals five thunder objects 0.1 s apart, strips each one's 2D collider almost at
 * once, destroys each 0.5 s after it appears, then removes itself.
 */
using UnityEngine;
using System.Collections;

public class Thunder : MonoBehaviour
{
	public GameObject[] thunder;


	// Use this for initialization
	IEnumerator Start ()
	{
		thunder[0].active=true;
		Destroy(thunder[0].collider2D, 0.00001f);
		Destroy(thunder[0], 0.5f);
		yield return new WaitForSeconds(0.1f);

		thunder[1].active=true;
		Destroy(thunder[1].collider2D, 0.00001f);
		Destroy(thunder[1], 0.5f);
		yield return new WaitForSeconds(0.1f);

		thunder[2].active=true;
		Destroy(thunder[2].collider2D, 0.00001f);
		Destroy(thunder[2], 0.5f);
		yield return new WaitForSeconds(0.1f);

		thunder[3].active=true;
		Destroy(thunder[3].collider2D, 0.00001f);
		Destroy(thunder[3], 0.5f);
		yield return new WaitForSeconds(0.1f);

		thunder[4].active=true;
		Destroy(thunder[4].collider2D, 0.00001f);
		Destroy(thunder[4], 0.5f);

		// The four waits come first, so this fires about 2.4 s after Start begins.
		Destroy(gameObject, 2);
	}
}
