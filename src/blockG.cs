/*
 * On the first player contact, turns the block gray and spawns one cube carrying blockGsub; later
 * contacts do nothing.
 */
using UnityEngine;

//落下、四方に拡散する螺旋

public class blockG : fallBlock
{
	bool check = false;
	
	public override void OnColEnterFunc (Collision col)
	{
		base.OnColEnterFunc (col);
		
		if(col.gameObject.name == "player" && check == false)
		{
			check = true;
			renderer.material.color = Color.gray;
			GameObject spiral = GameObject.CreatePrimitive ( PrimitiveType.Cube );
			spiral.AddComponent<blockGsub>();
		}
	}
}
