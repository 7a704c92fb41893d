/*
 * Starts a countdown once the block collides with the object named "player": from then on it
 * pulses between white and yellow and destroys itself once more than 3 seconds have passed.
 */
using UnityEngine;

public class blockB : fallBlock{

	float timer;

	bool check;

	public override void initialize()
	{
		base.initialize ();
		renderer.material.color = Color.white;
	}

	public override void updateFunction ()
	{
		base.updateFunction ();
		if(check)
		{
			timer += Time.deltaTime;
			float s = Mathf.Abs(Mathf.Sin(Time.time*3));
			renderer.material.color = new Color(1,1,s);
			
		}
		if(timer > 3)
			Destroy(gameObject);
	}
	//当たり判定入ったら！
	public override void OnColEnterFunc (Collision col)
	{
		base.OnColEnterFunc (col);
		if(col.gameObject.name == "player")
		{
			check = true;
		}
	}
}
