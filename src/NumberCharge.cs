/*
 * Runs a wave. While popOn holds, it calls Spawn on a random Poper every startTime seconds, and it
 * stops spawning once limitMob enemies are alive or timer has run out. When the timer has ended
 * and no enemy tagged foe, foeBadass or foeKami remains, scenes[noScene] is set to 1 and nextlevel
 * loads. scenes is read from the PlayerPrefs keys Scene0, Scene1 and so on at Start, and written
 * back every frame.
 */
using UnityEngine;

public class NumberCharge : MonoBehaviour
{
	
	public GameObject charge;
	
	public float timer;	
	
	private int numFoes;
	private int numFoesBadass;
	private int numFoesKamis;	
	
	public GameObject[] poper;
	
	public int numForWave;
	
	public int limitMob;
	
	public string nextlevel;
	
	public float spawnDelay;	
	public float startTime;	
	
	public bool popOn;
	
	public int[] scenes;
	
	public int noScene;
	
	void Start()
	{
		for(var i = 0; i < scenes.Length; i++)  
		{
			scenes[i] = PlayerPrefs.GetInt ("Scene" + i);
		}
	}
	
	void Update()
	{
		spawnDelay -= Time.deltaTime;
		
		if (spawnDelay <= 0 && popOn == true) 
		{
			Pop();
			spawnDelay = startTime;			
		}		
		
		timer = timer - Time.deltaTime;
		
		GameObject[] foes = GameObject.FindGameObjectsWithTag ("foe");
		GameObject[] foesBadass = GameObject.FindGameObjectsWithTag ("foeBadass");
		GameObject[] foesKamis = GameObject.FindGameObjectsWithTag ("foeKami");
		
		numForWave = foes.Length + foesBadass.Length + foesKamis.Length;
		
		if(numForWave >= limitMob || timer <= 0)
		{
			popOn = false;
		}
		else
		{
			popOn = true;
		}	
		
		if(timer <= 0 && numForWave == 0)
		{			
			scenes[noScene] = 1;
			Application.LoadLevel(nextlevel);
		}
		
		for(var i = 0; i < scenes.Length; i++)  
		{
			PlayerPrefs.SetInt ("Scene" + i, scenes[i]);
		}
	}
	
	void Pop()
	{
		int l = Random.Range(0,poper.Length);		
		
		poper[l].GetComponent<Poper>().Spawn();
		
	}
}
