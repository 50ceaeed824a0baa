/*
 * Each frame copies charge from the Biblio object and lights one of five numCharge indicators:
 * charge 5 lights index 0, 4 lights index 1, down to 1 lighting index 4, while 0 hides them all.
 */
using UnityEngine;

public class TextMesh : MonoBehaviour
{
	public int charger;
	public Biblio charge; 
	/// <summary>
	/// Needs at least five entries, since indices 0 to 4 are all touched.
	/// </summary>
	public GameObject[] numCharge;
	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update () 
	{
		charger = charge.charge;
		// A charge outside 0 to 5 matches no branch, so the indicators keep their previous state.
		if(charger == 5)
			{numCharge[0].active=true;
				numCharge[1].active=false;
				numCharge[2].active=false;
				numCharge[3].active=false;
				numCharge[4].active=false;}

		if(charger == 4)
			{
				numCharge[1].active=true;
				numCharge[0].active=false;
				numCharge[2].active=false;
				numCharge[3].active=false;
				numCharge[4].active=false;}

		if(charger == 3)
			{numCharge[2].active=true;
				numCharge[1].active=false;
				numCharge[0].active=false;
				numCharge[3].active=false;
				numCharge[4].active=false;}

		if(charger == 2)
			{numCharge[3].active=true;
				numCharge[1].active=false;
				numCharge[2].active=false;
				numCharge[0].active=false;
				numCharge[4].active=false;}

		if(charger == 1)
			{numCharge[4].active=true;
			    numCharge[1].active=false;
				numCharge[2].active=false;
				numCharge[3].active=false;
				numCharge[0].active=false;
			}
		if(charger == 0)
			{
				numCharge[1].active=false;
				numCharge[2].active=false;
				numCharge[3].active=false;
				numCharge[4].active=false;
				numCharge[0].active=false;
			}
		}
}
