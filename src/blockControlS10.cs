/*
 * Alternates single weighted drops with whole-grid waves, counting calls in loop. Calls 1 to 25
 * each drop one block, with the type chosen from sum_number's divisibility and then from a random
 * k, and set limitTime to 0.4. Call 25 sets limitTime to 10 instead, so there is a pause before
 * the wave. Call 26 runs the wave: each cell spawns a block with chance (5 × weight + 1)/100. The
 * wave then resets loop and waits another 10 seconds. creatBlock2 spawns blockCsub neighbours for
 * blockC landings without touching the weights.
 */
using UnityEngine;

public class blockControlS10 : blockControlBase
{
	int loop = 0;

	public override void initialize ()
	{
		base.initialize ();
		blockGsub.count = 1;
	}
	public override void creatBlock ()
	{
		loop ++;
		if(loop > 25)
		{
			for(int i = 0; i < 5; i ++)
			{
				for(int j = 0; j < 5; j ++)
				{
						// Random.Range(0,100) yields 0 to 99, so a weight of 10 gives 51/100,
						// weights of 20 or more always spawn, and negative weights never do.
						if(Random.Range(0,100) <= 5*block_position[i,j])
						{
							GameObject true_block = GameObject.CreatePrimitive(PrimitiveType.Cube);
							true_block.transform.parent = gameObject.transform;
							setCubePos (true_block, i, j);
							true_block.AddComponent<Rigidbody> ();
							block_position[i,j] -= bias;
							sum_number -= bias;
							true_block.transform.localScale = new Vector3(blockWidth,blockHeight,blockWidth);
							true_block.GetComponent<BoxCollider>().size = new Vector3(0.99f,1f,0.99f);
						
						
							int k = Random.Range(0,1000);
							// Out of 1000: 600 blockB, 351 blockG and 49 blockF.
							if(k < 600)
								fbs.Add(true_block.AddComponent<blockB>());
							else if(k <= 950)
								fbs.Add(true_block.AddComponent<blockG>());
							else
								fbs.Add(true_block.AddComponent<blockF>());
							creatkage2 (i,j);
						}
				}
			}
			loop = 0;
			limitTime = 10;
		}
		else{
			Vector2 block = select_block ();
			GameObject true_block = GameObject.CreatePrimitive(PrimitiveType.Cube);
			setCubePos (true_block, (int)block.x, (int)block.y);
			true_block.AddComponent<Rigidbody> ();
			true_block.transform.localScale = new Vector3(blockWidth,blockHeight,blockWidth);
			true_block.transform.parent = gameObject.transform;
			true_block.GetComponent<BoxCollider>().size = new Vector3(0.99f,1f,0.99f);
			int k = Random.Range(0,30);
			// sum_number here has already been lowered by select_block; a multiple of 22 is tested
			// before a multiple of 20.
			if(sum_number%22 == 0)
			{
				fbs.Add(true_block.AddComponent<blockG> ());
			}
			else if(sum_number%20 == 0)
			{
				fbs.Add(true_block.AddComponent<blockN> ());
				true_block.name = "blockN";
			}
			else if (k < 15) {
				fbs.Add (true_block.AddComponent<fallBlock>());
			}
			else if (k<=20) {
				fbs.Add (true_block.AddComponent<blockB>());
			}
			else if (k<=24) {
				fbs.Add (true_block.AddComponent<blockD>());
			}
			else if (k<=28) {
				fbs.Add (true_block.AddComponent<blockF>());
			}
			else{
				fbs.Add (true_block.AddComponent<blockG>());
			}
			
			creatkage3 ((int)block.x,(int)block.y);
			limitTime = 0.4f;
			if(loop == 25)
				limitTime = 10;
		}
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
	void creatkage3(int x,int y)
	{
		GameObject kg = GameObject.CreatePrimitive (PrimitiveType.Cube);
		kg.name = "kage";
		setCubePos (kg, x, y);
		kg.transform.localScale = new Vector3 (0.3f, 300, 0.3f);
		kg.transform.parent = fbs [fbs.Count - 1].transform;
		fbs [fbs.Count - 1].k = kg;
		kg.AddComponent<kage3> ();
		
	}



	public override void creatBlock2 (int x,int y)
	{

		GameObject true_block = GameObject.CreatePrimitive(PrimitiveType.Cube);
		true_block.transform.position = blockPos[x,y];
		true_block.AddComponent<Rigidbody> ();
		true_block.transform.localScale = new Vector3(blockWidth,blockHeight,blockWidth);
		true_block.GetComponent<BoxCollider>().size = new Vector3(0.99f,1f,0.99f);
		true_block.transform.parent = gameObject.transform;
		// Kept as "Cube" so that a blockC that lands on it stops there.
		true_block.name = "Cube";
		fbs.Add(true_block.AddComponent<blockCsub>());
		creatkage3 (x,y);
	}
}
