/*
 * Each GUI pass draws the static shared score as a fixed-position label.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour {
	
	public static int score; 
	public GUIStyle style;
	public GameObject scoreCoord;
	
	void OnGUI () { 
		GUI.Label (new Rect (500, 10, 110, 20), "Score: " + score, style);
	}
}
