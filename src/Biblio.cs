/*
 * Turns the eggs the player clicks into a spell, then casts that spell on clicks inside the play
 * zone. Each colour method raises a counter, looks up the four counts in a 6x6x6x6 table filled in
 * Start, and appends the colour to paidColors. Update draws that colour list and, while the cursor
 * is in the zone, each click spends one charge of the chosen spell. When the charges run out,
 * Reset clears the counts and colours and respawns the egg spawners. The colour methods must run
 * after Start, because the table is empty until then.
 */
using UnityEngine;
using System.Collections.Generic;

public class Biblio : MonoBehaviour
{	
	/// <summary>
	/// Counts of eggs of each colour taken since the last Reset. ComputeSpell uses them as table
	/// indices, so each must stay between 0 and 5.
	/// </summary>
	public int red, blue, green, brown;
	bool dontTouch;
	public GameObject blockEggs;
	public GameObject thunder;
	public List<GameObject> walls;
	public List<GameObject> fireballs;
	public List<GameObject> winds;
	public List<GameObject> waterballs;
	public List<GameObject> magmaballs;
	public List<GameObject> blazingfire;
	public List<GameObject> shurikenFrost;
	public List<GameObject> explosion;
	public List<GameObject> swamp;
	public GameObject[] logoList;
	public GameObject nO;
	public GameObject miss;
	public bool detectFoe;

	public static bool ok;
	public Transform spawnStart;
	public Transform centerPos;
	public Transform posRecap;
	public Transform posSpellRecap;

	/// <summary>
	/// Spell table indexed [red, green, blue, brown]. Entries left null, including the all-zero
	/// one, mean no spell exists for that mix.
	/// </summary>
	private SpellInfo[,,,] spells = new SpellInfo[6, 6, 6, 6];

	/// <summary>
	/// Colours in the order they were paid. Recap uses each colour's position in this list to place
	/// its icon.
	/// </summary>
	public List<PaidColor> paidColors = new List<PaidColor> ();	
	public List<GameObject> texturColors = new List<GameObject> ();
	private GameObject[] eggs;

	private GameObject deus;

	public float numberColors;

	public GamePause pause;

	public Spawner[] spawnation;

	/// <summary>
	/// Prefab cast on click. While it is null, Update ignores clicks until an egg is paid.
	/// </summary>
	private GameObject currentSpell;
	/// <summary>
	/// Casts left for currentSpell. Update calls Reset when this reaches zero.
	/// </summary>
	public int charge;

	/// <summary>
	/// Casting flags copied from the matched SpellInfo by ComputeSpell.
	/// </summary>
	private bool startAtClick;
	private bool dontClick;
	public bool centered;

	GameObject logoSpell;

	private void Start()
	{
		spells [0, 0, 0, 0] = null;

		// Example: one brown egg selects spells[0,0,0,1], which is walls[1]. From three browns up,
		// the same walls[3] prefab is reused.
		spells [0, 0, 0, 1] = new SpellInfo (walls [1], true, true, false, logoList[0]);
		spells [0, 0, 0, 2] = new SpellInfo (walls [2], true, true, false, logoList[0]);
		spells [0, 0, 0, 3] = new SpellInfo (walls [3], true, true, false, logoList[0]);
		spells [0, 0, 0, 4] = new SpellInfo (walls [3], true, true, false, logoList[0]);
		spells [0, 0, 0, 5] = new SpellInfo (walls [3], true, true, false, logoList[0]);

		spells [1, 0, 0, 0] = new SpellInfo (fireballs [1], false, false, false, logoList[1]);
		spells [2, 0, 0, 0] = new SpellInfo (fireballs [2], false, false, false, logoList[1]);
		spells [3, 0, 0, 0] = new SpellInfo (fireballs [3], false, false, false, logoList[1]);
		spells [4, 0, 0, 0] = new SpellInfo (fireballs [3], false, false, false, logoList[1]);
		spells [5, 0, 0, 0] = new SpellInfo (fireballs [3], false, false, false, logoList[1]);

		spells [0, 1, 0, 0] = new SpellInfo (winds [1], false, false, false, logoList[2]);
		spells [0, 2, 0, 0] = new SpellInfo (winds [2], false, false, false, logoList[2]);
		spells [0, 3, 0, 0] = new SpellInfo (winds [3], false, false, false, logoList[2]);
		spells [0, 4, 0, 0] = new SpellInfo (winds [3], false, false, false, logoList[2]);
		spells [0, 5, 0, 0] = new SpellInfo (winds [3], false, false, false, logoList[2]);

		spells [0, 0, 1, 0] = new SpellInfo (waterballs [1], false, false, false, logoList[3]);
		spells [0, 0, 2, 0] = new SpellInfo (waterballs [2], false, false, false, logoList[3]);
		spells [0, 0, 3, 0] = new SpellInfo (waterballs [3], false, false, false, logoList[3]);
		spells [0, 0, 4, 0] = new SpellInfo (waterballs [4], false, false, false, logoList[3]);
		spells [0, 0, 5, 0] = new SpellInfo (waterballs [5], false, false, false, logoList[3]);

		spells [1, 0, 0, 1] = new SpellInfo (magmaballs [1], false, false, false, logoList[4]);
		spells [1, 0, 0, 2] = new SpellInfo (magmaballs [2], false, false, false, logoList[4]);
		spells [1, 0, 0, 3] = new SpellInfo (magmaballs [3], false, false, false, logoList[4]);
		spells [1, 0, 0, 4] = new SpellInfo (magmaballs [3], false, false, false, logoList[4]);

		// Two red and three green eggs give thunder. Because centered is true, it is cast at
		// centerPos.
		spells [2, 3, 0, 0] = new SpellInfo (thunder, true, false, true, logoList[5]);

		spells [1, 1, 0, 0] = new SpellInfo (blazingfire [1], true, false, false, logoList[6]);
		spells [2, 1, 0, 0] = new SpellInfo (blazingfire [2], true, false, false, logoList[6]);
		spells [3, 1, 0, 0] = new SpellInfo (blazingfire [3], true, false, false, logoList[6]);
		spells [4, 1, 0, 0] = new SpellInfo (blazingfire [3], true, false, false, logoList[6]);

		spells [1, 0, 1, 0] = new SpellInfo (explosion [1], true, false, false, logoList[7]);
		spells [1, 0, 2, 0] = new SpellInfo (explosion [2], true, false, false, logoList[7]);
		spells [1, 0, 3, 0] = new SpellInfo (explosion [3], true, false, false, logoList[7]);
		spells [1, 0, 4, 0] = new SpellInfo (explosion [3], true, false, false, logoList[7]);

		spells [0, 0, 1, 1] = new SpellInfo (swamp [1], true, false, false, logoList[8]);
		spells [0, 0, 1, 2] = new SpellInfo (swamp [2], true, false, false, logoList[8]);
		spells [0, 0, 1, 3] = new SpellInfo (swamp [3], true, false, false, logoList[8]);
		spells [0, 0, 1, 4] = new SpellInfo (swamp [3], true, false, false, logoList[8]);

		spells [0, 1, 1, 0] = new SpellInfo (shurikenFrost [1], false, false, false, logoList[9]);
		spells [0, 2, 1, 0] = new SpellInfo (shurikenFrost [2], false, false, false, logoList[9]);
		spells [0, 3, 1, 0] = new SpellInfo (shurikenFrost [3], false, false, false, logoList[9]);
		spells [0, 4, 1, 0] = new SpellInfo (shurikenFrost [3], false, false, false, logoList[9]);
	}
	private void Recap()
	{
		// Draws the paid colour whose index equals the number of Eggs-tagged objects, i units
		// right of posRecap. With 2 such objects and 3 paid colours, only paidColors[2] is drawn.
		// logoSpell is already set here, since ComputeSpell runs before each Add.
		eggs = GameObject.FindGameObjectsWithTag ("Eggs");
		int numEggs = eggs.Length;

		for (var i = 0; i < paidColors.Count; i++) {
			if(numEggs == i)
			{
				Instantiate(texturColors[(int)paidColors[i]], new Vector2(posRecap.position.x + i * 1, posRecap.position.y), Quaternion.identity);
				logoSpell.active = true;
			}
		}
	}
	void Update()
	{
		Recap();
				
		// With nothing paid, one object tagged Eggs is destroyed.
		if (paidColors.Count == 0) {
			Destroy (GameObject.FindWithTag ("Eggs"));
		}
		if (EnterZone.on == true) {
			
			Vector3 position = Input.mousePosition;
			// z is the distance from the camera, so the cursor maps onto the plane 21 units in
			// front of it.
			position.z = 21f;
			
			Vector3 worldPoint = Camera.main.ScreenToWorldPoint (position);
			
			Vector2 focus = new Vector2 (worldPoint.x, worldPoint.y);
			// Tests a box 0.02 wide and 2 tall around the cursor, against the foe layer only and
			// at depth 5 or more.
			detectFoe = Physics2D.OverlapArea (focus - 0.01f * Vector2.right + Vector2.up, focus + 0.01f * Vector2.right - Vector2.up, 1 << LayerMask.NameToLayer ("foe"), 5f);
			
			if (Input.GetButtonDown ("Fire1") && currentSpell != null) {		
				
				// Spells with both flags set will not cast onto a foe. They show nO and return
				// before any charge is spent.
				if (startAtClick && dontClick && detectFoe) {
					
					Instantiate (
						nO, 
						new Vector3 (worldPoint.x, 
				             worldPoint.y, 
				             worldPoint.z), 
						Quaternion.identity
						);
					return;
					
				} else {
					if (startAtClick) {
						Vector3 finalpos = new Vector3 (worldPoint.x, worldPoint.y, worldPoint.z);
						
						// Centred spells ignore the cursor and appear at centerPos.
						if (centered) {
							finalpos = new Vector3 (centerPos.position.x, centerPos.position.y, centerPos.position.z);
						}
						
						Instantiate (currentSpell, finalpos, Quaternion.identity);			
						
					} else {
						// Other spells start at spawnStart's x, on the cursor's row.
						Instantiate (
							currentSpell, 
							new Vector3 (spawnStart.position.x, 
				             worldPoint.y, 
				             worldPoint.z), 
							Quaternion.identity
							); 
					}
				}
			
				charge--;
				dontTouch = true;
				
				if(dontTouch)
				{
					blockEggs.SetActive(true);
				}
				
				// Example: a charger of 3 allows three casts. The third brings charge to 0,
				// triggers Reset and hides blockEggs again.
				if (charge <= 0) {
					Reset ();					
					blockEggs.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Clearing currentSpell stops further casts until a colour is paid again. The five spawner
	/// calls need spawnation to hold at least five entries.
	/// </summary>
	public void Reset ()
	{
		paidColors.Clear ();		
		red = 0;
		blue = 0;
		brown = 0;
		green = 0;	
		
		
		currentSpell = null;
		logoSpell.active = false;

		spawnation[0].ReSpawn ();
		spawnation[1].ReSpawn ();
		spawnation[2].ReSpawn ();
		spawnation[3].ReSpawn ();
		spawnation[4].ReSpawn ();
	}

	public void Red ()
	{
		// The count is raised before ComputeSpell so the lookup includes this egg. The colour is
		// appended afterwards.
		red += 1;
		ComputeSpell ();
		paidColors.Add (PaidColor.Red);		
	}

	public void Green ()
	{		
		green += 1;
		ComputeSpell ();
		paidColors.Add (PaidColor.Green);		
	}

	public void Blue ()
	{
		blue += 1;		
		ComputeSpell ();
		paidColors.Add (PaidColor.Blue);		
	}

	public void Brown ()
	{		
		brown += 1;		
		ComputeSpell ();
		paidColors.Add (PaidColor.Brown);		
	}

	private void ComputeSpell ()
	{
		// charge comes from the prefab's Spells component. A mix not in the table casts the miss
		// prefab once and shows logoList[10].
		SpellInfo spell = spells[red, green, blue, brown];
		if (spell != null) {
			currentSpell = spell.spell;
			charge = currentSpell.GetComponent<Spells> ().charger;
			startAtClick = spell.startAtClick;
			dontClick = spell.dontClick;
			centered = spell.centered;		
			logoSpell = spell.logoSpell;
		} else {
			currentSpell = miss;
			charge = 1;
			startAtClick = false;
			dontClick = false;
			centered = false;
			logoSpell = logoList[10];
		}
	}

	/// <summary>
	/// Pairs a spell prefab with its three casting flags and its logo.
	/// </summary>
	class SpellInfo
	{		
		public GameObject spell;
		public bool startAtClick;
		public bool dontClick;		
		public bool centered;
		public GameObject logoSpell;
		
		public SpellInfo (GameObject spell, bool startAtClick, bool dontClick,bool centered, GameObject logoSpell)
		{		
			this.spell = spell;		
			this.startAtClick = startAtClick;
			this.dontClick = dontClick;			
			this.centered = centered;	
			this.logoSpell = logoSpell;
		}
		
	}	
}
