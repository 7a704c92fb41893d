/*
 * Makes a falling block the player can ride. After player contact and over a second of blinking,
 * it arms, swaps in the physics material of blockEmat, rises, then slides in one random horizontal
 * direction for 5 seconds before destroying itself. While armed, touching a non-player object
 * destroys it, and yuka, Cube or blockN objects it touches are destroyed along with it.
 */
using UnityEngine;

//一定時間距離が近いと浮かぶ

public class blockE : fallBlock
{
	public float timer;
	
	bool check;
	
	public bool floatOn;
	
	bool top;
	
	Vector3 move;
	
	public bool onplayer = false;
	
	GameObject player;
	
	public override void initialize()
	{
		base.initialize();
		renderer.material.color = Color.white;
		timer = 0;
		player = GameObject.Find ("player");
	}
	
	public override void updateFunction() 
	{
		base.updateFunction();
		
		float ss = 0.1f;
		
		if(check == true && floatOn == false)
		{
			timer += Time.deltaTime;
			ss = Mathf.Abs(Mathf.Sin(Time.time * 3));
			renderer.material.color = new Color(1, ss, 1);
		}
		
		// ss is only below 0.1 while blinking, so arming needs both the one-second wait and a dark
		// point of the blink.
		if(timer > 1 && ss < 0.1f && floatOn == false)
		{
			floatOn = true;
			// A timer of 0.2 at 30 units per second makes the rise about 6 units before top is
			// set.
			timer = 0.2f;
			GetComponent<BoxCollider>().material = GameObject.Find ("blockEmat").GetComponent<BoxCollider>().material;
		}
		
		// check stays true after contact, so the rise goes on after the player steps off; onplayer
		// only decides whether the player is moved too.
		if(floatOn && top == false && check == true)
		{
			timer -= Time.deltaTime;
			
			// The player is carried only while touching the block and while playerControl.speed is
			// at or below zero.
			if(player.GetComponent<playerControl>().speed <= 0 && onplayer == true)
			{
				player.rigidbody.MovePosition(player.transform.position + new Vector3(0, 1, 0) * Time.deltaTime * 30);
			}
			
			rigidbody.MovePosition(transform.position + new Vector3(0, 1, 0) * Time.deltaTime * 30);
			
			if(timer < 0)
			{
				top = true;
				timer = 5;
				move = returnPos();
			}
		}
		else if(top == true)
		{
			timer -= Time.deltaTime;
			
			if(player.GetComponent<playerControl>().speed <= 0 && onplayer == true)
			{
				player.rigidbody.MovePosition(player.transform.position + move * Time.deltaTime * 45);
			}
			
			// At 45 units per second for the 5 seconds set at the top, the block travels about 225
			// units before it is destroyed.
			rigidbody.MovePosition(transform.position + move * Time.deltaTime * 45);
			if(timer < 0)
			{
				DestroyObject (gameObject);
			}
		}
	}
	
	public Vector3 returnPos()
	{
		// r is 0-3, one of the four directions.
		int r = Random.Range(0, 4);
		Vector3 direction = new Vector3();
		
		if(r == 0)
		{
			direction = new Vector3(1, 0, 0);
		}
		else if(r == 1)
		{
			direction = new Vector3(-1, 0, 0);
		}
		else if(r == 2)
		{
			direction = new Vector3(0, 0, -1);
		}
		else
		{
			direction = new Vector3(0, 0, 1);
		}
		
		return direction;
	}
	
	public override void OnColEnterFunc (Collision col)
	{
		base.OnColEnterFunc (col);
		
		if(col.gameObject.name == "player" && floatOn == false)
		{
			check = true;
		}
		else if(col.gameObject.name != "player" && floatOn == true)
		{
			Destroy (gameObject);
		}
		
		// onplayer is set on every player contact and cleared in OnCollisionExit.
		if(col.gameObject.name == "player")
		{
			onplayer = true;
		}
	}
	
	public override void stopBlock (Collision col)
	{
		if(col.gameObject.name == "yuka" || col.gameObject.name == "Cube" || col.gameObject.name == "blockN")
		{
			// Landing freezes all Rigidbody motion but keeps the Rigidbody, unlike blockN, which
			// destroys its own.
			rigidbody.constraints = RigidbodyConstraints.FreezeAll;
			down = false;
			DestroyObject (k);
			last ();
		}
		
		if(floatOn)
		{
			if(col.gameObject.name == "yuka" || col.gameObject.name == "Cube" || col.gameObject.name == "blockN")
			{
				Destroy (gameObject);
				Destroy(col.gameObject);
			}
		}
	}
	
	void OnCollisionStay(Collision col)
	{
		if(floatOn)
		{
			if(col.gameObject.name == "yuka" || col.gameObject.name == "Cube" || col.gameObject.name == "blockN")
			{
				Destroy (gameObject);
				Destroy (col.gameObject);
			}
		}
	}

	void OnCollisionExit(Collision col)
	{
		if(col.gameObject.name == "player")
		{
			onplayer = false;
		}
	}
}
