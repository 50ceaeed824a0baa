/*
 * Clicking pays this egg's colour to biblio, chosen by tag.
 */
using UnityEngine;

public class Egg : MonoBehaviour {	
	
	public Biblio biblio;
	
	void OnMouseDown()
	{			
		
		
		// Destroy takes effect after this frame, so the tag checks still run.
		Destroy(gameObject);
		
		if(gameObject.CompareTag ("fire"))
		{
			biblio.Red ();						
		}
		if(gameObject.CompareTag ("water"))
		{
			biblio.Blue ();			
		}
		if(gameObject.CompareTag ("earth"))
		{
			biblio.Brown ();			
		}
		if(gameObject.CompareTag ("wind"))
		{
			biblio.Green ();			
		}		
	}
}
