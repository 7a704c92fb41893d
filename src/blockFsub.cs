/*
 * Drives one trigger sphere that orbits and tumbles around the player for a random 3.5 to 9.5
 * seconds. It then turns red, aims, waits one second and dashes toward where the player was, and
 * is destroyed two seconds after the dash starts. Touching the player at any time loads the
 * gameover scene.
 */
using UnityEngine;

//透過衝撃波

public class blockFsub : MonoBehaviour
{
	GameObject player;
	
	float hRad_t;
	public float vRad = 30;
	
	public Vector3 roll;
	
	public float distance;
	public float timer;
	
	Vector3 move;
	
	public bool stop;
	
	public float hRad
	{
		get
		{
			return hRad_t;
		}
		set
		{
			// Wraps by a single 360 only, so the value stays in 0..360 when each change is under
			// 360; for example, 370 becomes 10 and -30 becomes 330.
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
		player = GameObject.Find ("player");
		
		float ro = Random.Range(1f, 3f);
		float ro2 = Random.Range (-1f, 1f);
		float ro3 = Random.Range (-1f, 1f);
		
		roll = new Vector3(ro, ro2, ro3);
		
		distance = 1.5f + Random.Range(0f, 3f);
		hRad = Random.Range(0f, 360f);
		
		vRad += Random.Range(0f, 20f);
		
		timer = 3.5f + Random.Range(0f, 6f);
		
		renderer.material = new Material ( Shader.Find( "Particles/Alpha Blended" ));
		renderer.material.SetColor("_TintColor", new Color(0, 1, 1, 0.4f));
		
		GetComponent<Collider>().isTrigger = true;
		
		gameObject.AddComponent<Rigidbody>().useGravity = false;
		
		transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
		
		name = "blockFsub";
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
			
			// move is fixed here, so the dash heads for the player's position one unit up at the
			// moment of aiming, not the player's later position.
			move = (player.transform.position - transform.position) + new Vector3(0, 1, 0);
		}
		else if(timer < -2 && stop)
		{
			DestroyObject(gameObject);
		}
		else if(stop && timer < 0)
		{
			// From timer 0 to -2 at 5 times move per second, the sphere covers ten times the
			// aiming offset, going far past the aimed point.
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
		// 180 degrees a second is one orbit every 2 seconds while the radius grows by 0.5 a
		// second. vRad stays at its 30..50 start, so the height is sin(vRad) times distance plus
		// 1.3.
		hRad += 180 * Time.deltaTime;
		distance += 0.5f * Time.deltaTime;
		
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
	}
	
}
