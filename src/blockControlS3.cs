using UnityEngine;

/// <summary>
/// Each tick drops a wave over all 25 cells: a cell spawns with chance (5 × weight + 1)/100, so
/// weight 10 gives 51% and weight 2 gives 11%. Each spawn lowers the cell's weight by bias, which
/// thins busy cells until the base Update reset. A weight of 0 still has a 1/100 chance. Out of
/// 1000, 800 are fallBlock, 101 blockB and 99 blockA. Every block gets a thin kage2 shadow.
/// </summary>
public class blockControlS3 : blockControlBase {
	
	public override void creatBlock ()
	{	
		for(int i = 0; i < 5; i ++)
		{
			for(int j = 0; j < 5; j ++)
			{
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
					if(k < 800)
						fbs.Add(true_block.AddComponent<fallBlock>());
					else if(k <= 900)
						fbs.Add(true_block.AddComponent<blockB>());
					else
						fbs.Add(true_block.AddComponent<blockA>());
					
					
					creatkage2 (i,j);
				}
			}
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

}
