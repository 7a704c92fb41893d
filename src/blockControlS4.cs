using UnityEngine;

public class blockControlS4 : blockControlBase {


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



		// When the already lowered sum_number is a multiple of 6, a blockN is spawned and named
		// "blockN", the name blockC checks for. Otherwise k from 0 to 19 gives 15/20 fallBlock,
		// 4/20 blockB and 1/20 blockA.
		if(sum_number % 6 == 0)
		{
			fbs.Add(true_block.AddComponent<blockN> ());
			true_block.name = "blockN";
		}
		else if(k < 15)
			fbs.Add(true_block.AddComponent<fallBlock> ());
		else if(k<=18)
			fbs.Add (true_block.AddComponent<blockB>());
		else
			fbs.Add(true_block.AddComponent<blockA> ());

		creatkage ((int)block.x,(int)block.y);
	}

}
