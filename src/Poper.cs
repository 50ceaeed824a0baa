/*
 * Spawn creates one random entry of enemies at this object's position and rotation. The int
 * Random.Range excludes its maximum, so every index is valid.
 */
using UnityEngine;

public class Poper : MonoBehaviour 
{	
	public float spawnDelay;	
	public float spawnTime;
	
	public GameObject[] enemies;
	
	public float startTime;
	
	public bool activate;
	
	public Transform _transform;
	
	public Transform uP;
	public Transform dOwn;
	
	public float initTime;
	
	public float initDelay;

	public void Spawn()
	{
		int i = Random.Range(0,enemies.Length);
		
		Instantiate(enemies[i],transform.position,transform.rotation);
	}
		
}
