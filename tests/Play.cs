using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Loads the example's levels and drives them through the stand-in's pointer, button and frames.</summary>
public abstract class Play
{
	protected Play ()
	{
		Time.timeScale = 1;
		ScoreManager.score = 0;
		EnterZone.on = MouseEnter.on = false;
		Host.Move (0, 0);
		Game.Register ();
	}

	protected static void Load (string level, int seed = 1)
	{
		Random.seed = seed;
		Application.LoadLevel (level);
		Host.Frame ();
	}

	protected static T Find<T> () where T : Component => Host.Shown.Select (g => g.GetComponent<T> ()).FirstOrDefault (c => c);

	protected static GameObject Named (string name) => Host.Shown.FirstOrDefault (g => g.name == name);

	protected static GameObject[] Eggs (string element = null) =>
		(element == null ? new [] { "fire", "water", "earth", "wind" } : new [] { element }).SelectMany (GameObject.FindGameObjectsWithTag).ToArray ();

	/// <summary>Moves the pointer over a point of the world and runs a frame, pressing the button if asked.</summary>
	protected static void Point (float x, float y, bool click = true)
	{
		Host.Move (400 + 50 * x, 300 + 50 * y);
		if (click)
			Host.Press ();
		Host.Frame ();
	}

	protected static void Click (GameObject g) => Point (g.transform.position.x, g.transform.position.y);

	/// <summary>Places a copy of one of the level's prefabs on the play plane, as a spawner or a cast would.</summary>
	protected static GameObject Spawn (GameObject prefab, float x, float y) => (GameObject)Object.Instantiate (prefab, new Vector3 (x, y, 5), Quaternion.identity);
}
