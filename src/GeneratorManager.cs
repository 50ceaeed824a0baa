/*
 * Spawns foe at this object's position on a timer. Each time countdown runs out, a random event is
 * drawn. A foe appears only if the matching pop flag is set, so pop decides which draws produce an
 * enemy. charge counts the spawns.
 */
using UnityEngine;

public class GeneratorManager : MonoBehaviour 
{
	public float countdown;
	public bool[] pop;
	public GameObject foe;
	public GameObject foeKami;
	public GameObject foeBadass;
	public float speed;
	public GeneratorEvent eventIndex;
	public int charge;
	
	void Update ()
	{
		countdown = countdown - Time.deltaTime;
		if(countdown <= 0)
		{
			// Random.Range with int arguments excludes the upper bound, so the cast yields values
			// from 0 up to, but not including, EventLength.
			eventIndex = (GeneratorEvent)(Random.Range(0,(int)GeneratorEvent.EventLength));
			switch (eventIndex)
			{
			case GeneratorEvent.Event1:
			// Each case reads the pop entry one below its event number, so pop needs an entry for
			// every case reached, up to pop[10]. Example: with only pop[0] and pop[4] true, Event1
			// and Event5 spawn and every other draw passes without one.
			if (pop[0] == true)			
			{
				Instantiate (
				foe,				
				transform.position,				
				Quaternion.identity
				);
				charge++;
			}
			// The 3 second wait resets whether or not a foe spawned, so a draw with a false flag
			// still costs a full cycle.
			countdown = 3f;				
			break;
			case GeneratorEvent.Event2:
			if (pop[1] == true)			
			{
				Instantiate (
				foe,				 
				transform.position,				
				Quaternion.identity
				);
				charge++;
			}
			countdown = 3f;
			break;
			case GeneratorEvent.Event3:
			if (pop[2] == true)			
			{
				Instantiate (
				foe,				 
				transform.position,					
				Quaternion.identity
				);
				charge++;
			}
			countdown = 3f;
			break;
			case GeneratorEvent.Event4:
			if (pop[3] == true)			
			{
				Instantiate (
				foe,				 
				transform.position,					
				Quaternion.identity
				);
				charge++;
			}
			countdown = 3f;
			break;	
			case GeneratorEvent.Event5:
			if (pop[4] == true)			
			{
				Instantiate (
				foe,				 
				transform.position,					
				Quaternion.identity
				);
				charge++;
			}
			countdown = 3f;
			break;
			case GeneratorEvent.Event6:
			if (pop[5] == true)			
			{
				Instantiate (
				foe,				 
				transform.position,					
				Quaternion.identity
				);
				charge++;
			}
			countdown = 3f;	
			break;
			case GeneratorEvent.Event7:
			if (pop[6] == true)			
			{
				Instantiate (
				foe,				 
				transform.position,					
				Quaternion.identity
				);
				charge++;
			}
			countdown = 3f;
			break;
			case GeneratorEvent.Event8:
			if (pop[7] == true)			
			{
				Instantiate (
				foe,				 
				transform.position,					
				Quaternion.identity
				);
				charge++;
			}
			countdown = 3f;
			break;
			case GeneratorEvent.Event9:
			if (pop[8] == true)			
			{
				Instantiate (
				foe,				 
				transform.position,					
				Quaternion.identity
				);
				charge++;
			}
			countdown = 3f;
			break;
			case GeneratorEvent.Event10:
			if (pop[9] == true)			
			{
				Instantiate (
				foe,				 
				transform.position,					
				Quaternion.identity
				);
				charge++;
			}
			countdown = 3f;
			break;
			case GeneratorEvent.Event11:
			if (pop[10] == true)			
			{
						Instantiate (
							foe,				 
				transform.position,					
				Quaternion.identity
				);
				charge++;
			}
			countdown = 3f;
			break;
			}
		}			
		
	}
}
