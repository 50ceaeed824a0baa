/*
 * Moves a spell along its x axis each frame and applies effects, chosen by the do flags, to foes
 * it touches. Without DoDamageSec, entering a foe, foeKami or foeBadass collider applies damage,
 * stun, slow and optional self-destruction once, and push only to the first two tags. With
 * DoDamageSec, damage repeats every initTimeForDamage seconds while the overlap lasts.
 */
using UnityEngine;

public class Spells : MonoBehaviour {

	public float speed;

	public bool doPush;
	public bool doSlow;
	public bool doStun;
	public bool doStop;
	public bool doDamage;
	public bool doDestroy;
	public bool doAutoDestroy;
	public bool DoDamageSec;

	public bool music;

	public float damage;

	public float pushInit;
	public float stunInit;
	public float slowInit;

	public float timeForDeath;

	public float initTimeForDamage;
	/// <summary>
	/// One countdown shared by every foe in contact, so two overlapping foes drain it twice as
	/// fast.
	/// </summary>
	public float timeForDamage;

	public int charger;


	public GameObject label;


	// Update is called once per frame
	void Update () 
	{
		// Translate works in local space, so the spell travels speed units per second along its
		// own x axis.
		transform.Translate(Vector2.right * Time.deltaTime * speed);

		if (doAutoDestroy==true)
			{
				Destroy(gameObject,timeForDeath);
			}
	}


	void OnTriggerEnter2D (Collider2D col)
	{
		if (DoDamageSec==false)
		{
			if (col.CompareTag("foe")||col.CompareTag("foeKami"))
			{
			// Tagged colliders must carry a Foe component, otherwise foe is null here.
			Foe foe=col.GetComponent<Foe>();
			if (doDamage==true)
			{
				foe.Damage(damage);
			}
			if (doPush==true)
			{
				foe.EnterPush(pushInit);
			}
			if (doStun==true)
			{
				foe.EnterStun(stunInit);
			}
			if (doSlow==true)
			{
				foe.EnterSlow(slowInit);
			}
			if (doDestroy==true)
			{
				Destroy(gameObject,timeForDeath);
			}
			
			}
			
			if (col.CompareTag("foeBadass"))
			{
			Foe foe=col.GetComponent<Foe>();
			if (doDamage==true)
			{
				foe.Damage(damage);
			}
			if (doStun==true)
			{
				foe.EnterStun(stunInit);
			}
			if (doSlow==true)
			{
				foe.EnterSlow(slowInit);
			}
			if (doDestroy==true)
			{
				Destroy(gameObject,timeForDeath);
			}
			
			}
		}
}
	
	void OnTriggerStay2D (Collider2D col)
	{

			if (col.CompareTag("foe")||col.CompareTag("foeKami"))
			{
				Foe foe=col.GetComponent<Foe>();
					if (DoDamageSec==true)
					{
					// Example: with initTimeForDamage 1 and timeForDamage 1, the first hit lands
					// after about one second of contact, then one per second.
					timeForDamage-=Time.deltaTime;
							if (timeForDamage<=0)
								{
									foe.Damage(damage);
									timeForDamage=initTimeForDamage;
								}
					}
			}

		if (col.CompareTag("foeBadass"))
		{
			Foe foe=col.GetComponent<Foe>();
			if (DoDamageSec==true)
				{
					timeForDamage-=Time.deltaTime;
					if (timeForDamage<=0)
					{
						foe.Damage(damage);
						timeForDamage=initTimeForDamage;
					}
				}
			}
	}
}
