/*
 * Moves an enemy leftward under a small state machine and tracks its health. Update runs the
 * handler for the current state. The Enter methods switch state, save the previous one and set any
 * timer, and timed states return to Walk when their timer runs out. FixedUpdate forces Stop
 * whenever a wall-layer collider overlaps the box between posA and posB, and DoStop resumes
 * walking once that box is clear. Damage lowers life and resizes the bar. At zero or below, it
 * removes the enemy, spawns boom and adds point to ScoreManager.score.
 */
using UnityEngine;

public class Foe : MonoBehaviour {
	
	public float life;
	public float lifeMax;
	public float speed;
	
	float pushDelay;
	float stunDelay;
	float slowDelay;
	
	int rdmValue;
	
	public FoeState state;
	public FoeState previousState;
	
	public int point;
	
	public GameObject boom;
	
	public bool death;
	
	public SpriteRenderer lifeBar;
	Vector3 lifeScale;
	
	public GameObject posA;
	public GameObject posB;
	
	int layerWall;
	
	void Start()
	{
		lifeScale = lifeBar.transform.localScale;	
		
		layerWall = LayerMask.NameToLayer("wall");
	}
	
	void FixedUpdate()
	{
		Vector2 posFirst = posA.transform.position;
		Vector2 posLast = posB.transform.position;
		
		if(Physics2D.OverlapArea(posFirst,posLast,1 << LayerMask.NameToLayer("wall"),5f))
		{			
			EnterStop();
		}	
	}
	
	void Update () {
		
		switch(state)
		{
		case FoeState.Walk : DoWalk();
			break;
		case FoeState.Push : DoPush ();
			break;
		case FoeState.Stun : DoStun ();
			break;
		case FoeState.Slow : DoSlow();
			break;
		case FoeState.Stop : DoStop();
			break;
		case FoeState.Detect : DoDetect();
			break;		
		}
		
	}
	
	public void Damage (float damage)
	{
		life -= damage;
		UpdatelifeBar();
		if (life <= 0)
		{
			Destroy(gameObject);
			Instantiate(boom,new Vector3 
				(gameObject.transform.position.x, 
				 gameObject.transform.position.y,
				 gameObject.transform.position.z), 
			   Quaternion.identity);
			ScoreManager.score += point;
			death = true;
		}
	}
	
	public void EnterWalk()
	{
		previousState = state;
		state = FoeState.Walk;
	}
	
	public void DoWalk()
	{
		// Translate works in local space, so an unrotated enemy moves left at speed units per
		// second.
		transform.Translate(new Vector2(-1,0) * Time.deltaTime * speed);
	}
	
	public void EnterPush(float pushInit)
	{
		previousState = state;
		state = FoeState.Push;
		pushDelay = pushInit;
	}
	
	
	void DoPush()
	{		
		// Push moves right at a fixed 5 units per second, whatever speed is.
		transform.Translate(new Vector2(1,0) * Time.deltaTime * 5);
		pushDelay -= Time.deltaTime;
		if (pushDelay <= 0)
		{
			EnterWalk();
		}
	}
	
	public void EnterStun(float stunInit)
	{
		previousState = state;
		state = FoeState.Stun;
		stunDelay = stunInit;
	}
	
	void DoStun()
	{
		stunDelay -= Time.deltaTime;
		
		if (stunDelay <= 0)
		{
			EnterWalk();
		}
	}
	
	public void EnterSlow (float slowInit)
	{
		// Slow does not override Stop, Stun or Push; those states run to their end first.
		if (state != FoeState.Stop && state != FoeState.Stun && state != FoeState.Push)
		{
			previousState = state;
			state = FoeState.Slow;
			slowDelay = slowInit;
		}
	}
	
	void DoSlow()
	{
		// Moves left at half of speed.
		transform.Translate(new Vector2(1,0) * Time.deltaTime * speed * (-0.5f));
		slowDelay -= Time.deltaTime;
		
		if (slowDelay <= 0)
		{
			EnterWalk();
		}
	}
	
	public void EnterStop()
	{
		previousState = state;
		state = FoeState.Stop;
	}
	
	void DoStop()
	{
		Vector2 posFirst = posA.transform.position;
		Vector2 posLast = posB.transform.position;
		
		if(!Physics2D.OverlapArea(posFirst,posLast,1 << layerWall,5f)) 
		{			
			EnterWalk();			
		}		
	}
	
	public void EnterDetect()
	{
		previousState = state;
		state = FoeState.Detect;
	}
	
	public void DoDetect()
	{
		// Clears EnterZone.on each frame, which stops Biblio casting for as long as this enemy
		// stays in Detect.
		EnterZone.on = false;		
	}	
	
	public void UpdatelifeBar()
	{
		// Example: life 25 out of lifeMax 100 tints the bar three quarters of the way from green
		// to red and makes it a quarter of its starting width. The height is fixed at 2.
		lifeBar.GetComponent<SpriteRenderer>().color = Color.Lerp(Color.green, Color.red, 1 - life / lifeMax);
		lifeBar.transform.localScale = new Vector2(lifeScale.x * life / lifeMax, 2);
	}
}
