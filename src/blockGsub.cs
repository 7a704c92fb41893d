/*
 * Drives one trigger cube that orbits the player with a swinging height, turns red, aims and
 * dashes, then repeats from the opposite side. The static count rises by one in each Start and is
 * read live, so every new cube gives all existing cubes more rounds. Touching the player loads
 * gameover. While stopped, touching a Cube object destroys that object and uses up a round.
 */
using UnityEngine;

//四方に拡散する螺旋

public class blockGsub : MonoBehaviour
{
	static int count_t = 0;
	
	GameObject player;
	
	float hRad_t;
	public float vRad = 30;
	
	public Vector3 roll;
	
	public float distance;
	public float timer;
	
	Vector3 move;
	
	public bool stop;
	
	int loop;
	
	public static int count
	{
		get
		{
			return count_t;
		}
		set
		{
			// Zero or negative values store 0, so count never goes below zero.
			if(value > 0)
			{
				count_t = value;
			}
			else
			{
				count_t = 0;
			}
		}
	}
	
	public float hRad
	{
		get
		{
			return hRad_t;
		}
		set
		{
			if(value < 0)
			{
				hRad_t = value + 360;
			}
			else if(value > 360)
			{
				hRad_t = value - 360;
			}
			else
			{
				hRad_t = value;
			}
		}
	}
	
	void Start () 
	{
		count++;
		
		player = GameObject.Find ("player");
		
		float ro = Random.Range(1f, 3f);
		float ro2 = Random.Range (-1f, 1f);
		float ro3 = Random.Range (-1f, 1f);
		
		roll = new Vector3(ro, ro2, ro3);
		
		distance = 1.5f + Random.Range(0f, 3f);
		hRad = Random.Range(0f, 360f);
		
		// Unlike blockFsub, vRad starts anywhere on the circle and keeps growing in setPos, so the
		// height swings up and down.
		vRad = Random.Range(0f, 360f);
		
		timer = 3.5f + Random.Range(0f, 6f);
		
		renderer.material = new Material ( Shader.Find( "Particles/Alpha Blended" ));
		renderer.material.SetColor("_TintColor", new Color(0, 1, 1, 0.4f));
		
		GetComponent<Collider>().isTrigger = true;
		
		gameObject.AddComponent<Rigidbody>().useGravity = false;
		
		transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		
		name = "blockGsub";
	}
	
	void Update () 
	{
		timer -= Time.deltaTime;
		
		if(timer > 0 && stop == false)
		{
			Roll ();
			setPos ();
		}
		else if(stop == false)
		{
			stop = true;
			renderer.material.SetColor("_TintColor", new Color(1, 0, 0, 0.4f));
			timer = 1;
			
			transform.LookAt(player.transform);
			transform.Rotate(new Vector3(85, 0, 0));
			
			move = (player.transform.position - transform.position) + new Vector3(0, 1, 0);
		}
		else if(timer < -0.4f && stop)
		{
			// With no Cube hits, a cube makes count + 1 approaches. For example, with count 2,
			// loop goes 0, 1, 2, and the third dash ends in destruction; later orbits last 1.5
			// seconds instead of the first 3.5 to 9.5.
			if(loop < count)
			{
				vRad += 180;
				hRad += 180;
				
				renderer.material.SetColor("_TintColor", new Color(0, 1, 1, 0.4f));
				
				timer = 1.5f;
				stop = false;
				loop++;
			}
			else
			{
				DestroyObject (gameObject);
			}
		}
		else if(stop && timer < 0)
		{
			// The dash runs from timer 0 to -0.4 at 5 times move per second, so it covers twice
			// the aiming offset.
			transform.position += move * Time.deltaTime * 5;
		}
	}
	
	//回転遅く
	void Roll()
	{
		float ro = Random.Range(-1f, 1f);
		float ro2 = Random.Range(-1f, 1f);
		float ro3 = Random.Range(-1f, 1f);
		
		roll += new Vector3(ro, ro2, ro3) * Time.deltaTime;
		
		transform.Rotate(roll * 10);
	}
	
	void setPos()
	{
		hRad += 180 * Time.deltaTime;
		distance += 0.5f * Time.deltaTime;
		
		// 100 degrees a second makes the height above the player cycle every 3.6 seconds.
		vRad += Time.deltaTime * 100;
		
		float posX = Mathf.Sin(hRad / 180 * Mathf.PI) * distance;
		float posZ = Mathf.Cos(hRad / 180 * Mathf.PI) * distance;
		float posY = Mathf.Sin(vRad / 180 * Mathf.PI) * distance;
		
		Vector3 offset = new Vector3(posX, (posY + 1.3f), posZ);
		
		transform.position = player.transform.position + offset;
	}
	
	public void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.name == "player")
		{
			print ("GameOver");
			Application.LoadLevel ("gameover");
		}
		else if(col.gameObject.name == "Cube" && stop == true)
		{
			DestroyObject (col.gameObject);
			loop++;
			
			if(loop >= count)
			{
				DestroyObject (gameObject);
			}
		}
	}
}
