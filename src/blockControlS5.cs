/*
 * Like the four-way mix with blockN on multiples of 12, but with a cubic collider, a thin kage2
 * shadow and possibly stretched blocks.
 */
using UnityEngine;

public class blockControlS5 : blockControlBase {
	
	
	
	public override void creatBlock ()
	{
		
		Vector2 block = select_block ();
		GameObject true_block = GameObject.CreatePrimitive(PrimitiveType.Cube);
		setCubePos (true_block, (int)block.x, (int)block.y);
		true_block.AddComponent<Rigidbody> ();
		true_block.transform.localScale = new Vector3(blockWidth,blockHeight,blockWidth);
		true_block.transform.parent = gameObject.transform;
		true_block.GetComponent<BoxCollider>().size = new Vector3(0.99f,0.99f,0.99f);
		int k = Random.Range(0,20);

		

		if(sum_number % 12 == 0)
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

		int t = Random.Range (0, 10);
		// Only inner cells (1 to 3 on both axes) are stretched, with 7/10 chance. k % 3 picks the
		// doubled axis: 0 for width, 1 for height, 2 for depth. The same k picked the type, so
		// k=19, a blockA, always gets double height.
		if(block.x>0 && block.x < 4 && block.y > 0 && block.y < 4 && t<7)
		{
			if(k%3 == 0)
				true_block.transform.localScale = new Vector3(blockWidth*2,blockHeight,blockWidth);
			else if(k%3 == 1)
				true_block.transform.localScale = new Vector3(blockWidth,blockHeight*2,blockWidth);
			else if(k%3 == 2)
				true_block.transform.localScale = new Vector3(blockWidth,blockHeight,blockWidth*2);
		}

		creatkage2 ((int)block.x,(int)block.y);
	}


	void creatkage2(int x,int y)
	{
		
		GameObject kg = GameObject.CreatePrimitive(PrimitiveType.Cube);
		setCubePos(kg,x,y);
		kg.transform.localScale = new Vector3(0.3f,300,0.3f);
		kg.transform.parent = fbs[fbs.Count-1].transform;
		fbs[fbs.Count-1].k = kg;
		kg.AddComponent<kage2> ();
		kg.name = "kage";
		
	}
}
