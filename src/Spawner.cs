/*
 * After 0.2 s, clones a random prefab here and hands biblio to its Egg; ReSpawn makes another only
 * once the last clone is destroyed.
 */
using UnityEngine;
using System.Collections;

public class Spawner : MonoBehaviour {

	public GameObject spawn;
	public GameObject[] prefabs;
	public Transform position;
	public Biblio biblio;

	IEnumerator Start()
	{
		yield return new WaitForSeconds(0.2f);
		Spawn();
	}


	public void Spawn()
	{
		int i = Random.Range(0, prefabs.Length);
		spawn = Instantiate(prefabs[i], transform.position, Quaternion.identity)as GameObject;
		// Each prefab needs an Egg component, otherwise egg is null and the next line fails.
		Egg egg = spawn.GetComponent<Egg>();
		egg.biblio=biblio;
	}


	public void ReSpawn()
	{
		if(spawn == null)
		{
			Spawn();
		}
	}

}
