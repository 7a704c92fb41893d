/*
 * Turns a falling block into a one-time launcher. The first player contact starts a blinking blue
 * tint, and after more than a second the block arms when the blink is near dark. Touching the
 * armed block pushes the player and removes this component, leaving the cube.
 */
using UnityEngine;

public class blockD : fallBlock
{
	float timer = 0;
	bool check;
	bool shot;
	
	public override void initialize ()
	{
		base.initialize ();		
		renderer.material.color = Color.white;
		timer = 0;
	}
	
	public override void updateFunction() 
	{
		base.updateFunction();
		
		float ss = 0.1f;
		
		if(check == true && shot == false)
		{
			timer += Time.deltaTime;
			
			ss = Mathf.Abs(Mathf.Sin(Time.time * 3));
			
			renderer.material.color = new Color(ss, ss, 1);
		}
		
		// ss stays 0.1 unless blinking, so arming needs the blink value to dip below 0.1 after the
		// timer passes 1.
		if(timer > 1 && ss < 0.1f && shot == false)
		{
			shot = true;
		}
	}
	
	public override void OnColEnterFunc (Collision col)
	{
		base.OnColEnterFunc (col);
		
		if(col.gameObject.name == "player" && shot == false)
		{
			check = true;
		}
		else if(col.gameObject.name == "player" && shot == true)
		{
			playerShot(col.gameObject);
		}
	}
	
	void OnCollisionStay( Collision col )
	{
		if(col.gameObject.name == "player" && shot == true)
		{
			playerShot(col.gameObject);
		}
	}
	
	public void playerShot(GameObject player)
	{
		
		int rand1 = Random.Range(0, 2);
		int rand2 = Random.Range(0, 2);
		
		// Each horizontal axis is 0 or 1, so the velocity change is one of (0,4,0), (16,4,0),
		// (0,4,16) or (16,4,16).
		Vector3 fv = new Vector3(1 - rand1, 0.25f, 1 - rand2);
		
		player.rigidbody.AddForce(fv * 16, ForceMode.VelocityChange);
		
		DestroyObject (this);
	}
}
