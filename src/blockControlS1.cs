/*
 * Same spawn as the base creatBlock, with the parent set before the collider is resized: one
 * weighted cell, a plain fallBlock and a kage shadow.
 */
using UnityEngine;

public class blockControlS1 : blockControlBase {




	public override void creatBlock ()
	{
		Vector2 block = select_block ();
		GameObject true_block = GameObject.CreatePrimitive(PrimitiveType.Cube);
		setCubePos (true_block, (int)block.x, (int)block.y);
		true_block.AddComponent<Rigidbody> ();
		true_block.transform.localScale = new Vector3(blockWidth,blockHeight,blockWidth);
		true_block.transform.parent = gameObject.transform;
		true_block.GetComponent<BoxCollider>().size = new Vector3(0.99f,1f,0.99f);

		fbs.Add(true_block.AddComponent<fallBlock> ());
		
		
		creatkage ((int)block.x,(int)block.y);
	}
}
