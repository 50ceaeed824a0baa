using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fills spells with two instances of the first prefab at start.
/// </summary>
public class SpellManager : MonoBehaviour {
	public List <GameObject> spells;
	public List<GameObject> prefabs;
	// Use this for initialization
	void Start () {

		// prefabs needs at least one entry.
		spells.Add(Instantiate(prefabs[0])as GameObject);
		spells.Add(Instantiate(prefabs[0])as GameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
