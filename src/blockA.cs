/*
 * Colours a falling block blue while the object named "player" is between 1.5 units below and 1
 * unit above it and within 4 units overall, and lets Left Shift or joystick button 4 destroy it;
 * otherwise it stays cyan.
 */
using UnityEngine;

public class blockA : fallBlock {

	public Transform target;


	public override void initialize()
	{
		base.initialize ();
		target = GameObject.Find("player").transform;
	}
	public override void updateFunction ()
	{
		base.updateFunction ();
		if(target.transform.position.y - transform.position.y > -1.5f)
		{
			if(target.transform.position.y - transform.position.y < 1f && Vector3.Distance(target.transform.position,transform.position) <= 4f)
			{
				renderer.material.color = Color.blue;

				if(Input.GetKeyDown(KeyCode.LeftShift) || Input.GetKeyDown(KeyCode.JoystickButton4))
				{
					Destroy(gameObject);
				}
			}
			else
				renderer.material.color = Color.cyan;
		}
		else
		{
			renderer.material.color = Color.cyan;
		}
	}
}
