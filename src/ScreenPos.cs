/*
 * On start, moves the object to viewport point (x, y) on the camera's near clip plane.
 */
using UnityEngine;

public class ScreenPos : MonoBehaviour
{
	public float x;
	public float y;
	public GameObject mainCam;
	// Use this for initialization
	void Start ()
	{
		transform.position = mainCam.camera.ViewportToWorldPoint (new Vector3 (x, y, mainCam.camera.nearClipPlane));
	}

}
