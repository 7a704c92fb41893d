using UnityEngine;

/// <summary>
/// Spawns one weighted-cell block per tick: with k from 0 to 19, 17 in 20 are fallBlock, 2 in 20 (k
/// 17 and 18) are blockB and 1 in 20 (k 19) is blockA, each with a kage shadow.
/// </summary>
public class blockControlS2 : blockControlBase {

	public override void creatBlock ()
	{
		Vector2 block = select_block ();
		GameObject true_block = GameObject.CreatePrimitive(PrimitiveType.Cube);
		setCubePos (true_block, (int)block.x, (int)block.y);
		true_block.AddComponent<Rigidbody> ();
		true_block.transform.localScale = new Vector3(blockWidth,blockHeight,blockWidth);
		true_block.transform.parent = gameObject.transform;
		true_block.GetComponent<BoxCollider>().size = new Vector3(0.99f,1f,0.99f);
		int k = Random.Range(0,20);
		if(k < 17)
			fbs.Add(true_block.AddComponent<fallBlock> ());
		else if(k<=18)
			fbs.Add (true_block.AddComponent<blockB>());
		else
			fbs.Add(true_block.AddComponent<blockA> ());
		
		creatkage ((int)block.x,(int)block.y);

	}
}
