/*
 * On the first player contact, turns the block green and spawns one sphere carrying blockFsub;
 * later contacts do nothing.
 */
using UnityEngine;

//衝撃波発射

public class blockF : fallBlock
{
	bool check;
	
	public override void OnColEnterFunc (Collision col)
	{
		base.OnColEnterFunc (col);
		
		if(col.gameObject.name == "player" && check == false)
		{
			check = true;
			renderer.material.color = Color.green;
			GameObject wave = GameObject.CreatePrimitive ( PrimitiveType.Sphere );
			wave.AddComponent<blockFsub>();
		}
	}
}
