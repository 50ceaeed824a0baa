/*
 * Holds four egg references and four colour handlers, all with empty bodies.
 */
using UnityEngine;

public class FeedBack : MonoBehaviour 
{
	public GameObject eggsFire;
	public GameObject eggsBlue;
	public GameObject eggsBrown;
	public GameObject eggsGreen;
	
	public void OnRed()
	{		
	}
	public void OnBlue()
	{
	}
	public void OnGreen()
	{
	}
	public void OnBrown()
	{
	}
}
