/*
 * Holds the defended structure's health and swaps its damage sprites. Foes touching its trigger
 * wear it down, and at zero life Update loads nextLevel.
 */
using UnityEngine;

public class HitSecond : MonoBehaviour {
	
	public float life;
	public float time;
	
	public GameObject[] staites;
	
	public int maxLife;
	public int damage;
	public int damageKami;
	
	public SpriteRenderer lifeBar;
	Vector3 lifeScale;
	
	public string nextLevel;
	
	public GameObject boom;
	public GameObject impact;
	
	public Transform xImpact;
	
	void Start()
	{
		lifeScale = lifeBar.transform.localScale;			
	}
	
	void OnTriggerStay2D(Collider2D col)
	{
		if (col.CompareTag("foe") || col.CompareTag("foeBadass"))
		{
			UpdatelifeBar();
			// time is one shared timer, so two foes in contact drain it twice as fast. Each time
			// it reaches zero, damage is taken, the timer resets to 1 second, and an impact
			// appears up and to the left of the foe.
			time = time - Time.deltaTime;
			if(time <= 0f)
			{
				life -= damage;
				time = 1f;
				
				
				Instantiate(impact, new Vector3 (col.gameObject.transform.position.x - 1.4f, col.gameObject.transform.position.y + 0.7f , col.gameObject.transform.position.z),  Quaternion.identity);
			}
		}
		
		if(col.CompareTag("foeKami"))
		{
			life -= damageKami;
			UpdatelifeBar();
			Destroy(col.gameObject);
			Instantiate(boom,new Vector3 
				(col.gameObject.transform.position.x, 
				 col.gameObject.transform.position.y,
				 col.gameObject.transform.position.z), 
			   Quaternion.identity);
		}
	}
	
	void Update()
	{
		// maxLife is an int, so the thresholds are truncated: with maxLife 10, the sprites switch
		// at life 5 and at life 2.
		if(life <= maxLife / 2)
		{			
			staites[0].SetActive(false);
			staites[1].SetActive(true);
		}
		if(life <= maxLife / 4)
		{
			staites[1].SetActive(false);
			staites[2].SetActive(true);
		}
		
		if(life <= 0f)
		{
			Application.LoadLevel(nextLevel);
		}
	}
		
	
	public void UpdatelifeBar()
	{
		lifeBar.GetComponent<SpriteRenderer>().color = Color.Lerp(Color.green, Color.red, 1 - life / maxLife);
		lifeBar.transform.localScale = new Vector2(lifeScale.x * life / maxLife, 2);
	}
}
