/*
 * Spawns a wave of up to 15 falling cubes per creatBlock call by visiting all 25 cells of a 5x5
 * grid. Each cell spawns with a chance that grows with its block_position weight, and that weight
 * and sum_number are then lowered by bias. One roll of type per call can force a single block kind
 * on the first nine cubes of the wave. Later cubes, and all cubes when type is 5..29, use a second
 * weighted roll in which the player's height decides where blockF replaces other kinds.
 */
using UnityEngine;

public class blockControlS8 : blockControlBase 
{
	GameObject player;
	
	public override void initialize()
	{
		base.initialize();
		// Set after base.initialize so it replaces whatever value the base gave countTime.
		countTime = -8.0f;
		player = GameObject.Find ("player");
	}

	

	public override void creatBlock ()
	{
		int type = Random.Range(0, 30);
		
		int co = 0;
		for(int i = 0; i < 5; i++)
		{
			for(int r = 0; r < 5; r++)
			{
				// Random.Range(0, 130) yields 0..129, so a cell with weight w spawns with chance
				// (5w+1)/130; for example, w = 4 gives 21/130. co stops the wave after 15 cubes.
				if(Random.Range(0, 130) <= 5 * block_position[i, r] 
				   && 
				   co < 15)
				{
					
					co++;
					
					GameObject cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
					
					cube.transform.parent = gameObject.transform;
					
					setCubePos (cube, i, r);
					
					cube.AddComponent<Rigidbody>();
					
					// Lowering the weight after a spawn makes the same cell less likely on later
					// calls.
					block_position[i, r] -= bias;
					sum_number -= bias;
					
					cube.transform.localScale = new Vector3(blockWidth,blockHeight,blockWidth);
					cube.GetComponent<BoxCollider>().size = new Vector3(0.99f, 1, 0.99f);
					
					// co is incremented before this test, so co < 10 holds for cubes 1 through 9
					// of the wave only.
					if(type == 0 && co < 10)
					{
						//blockE
						fbs.Add (cube.AddComponent<blockE>());
					}
					else if(type == 1 && co < 10)
					{
						//配置
						if(player.transform.position.y > 40)
						{
							fbs.Add (cube.AddComponent<blockF>());
						}
						else
						{
							fbs.Add (cube.AddComponent<blockA>());
						}
					}
					else if(type == 2 && co < 10)
					{
						//配置
						fbs.Add (cube.AddComponent<blockB>());
					}
					else if(type == 3 && co < 10)
					{
						//配置
						fbs.Add (cube.AddComponent<blockD>());
						
					}
					else if(type == 4 && co < 10)
					{
						fbs.Add (cube.AddComponent<blockE>());
					}
					else
					{
						// 0..599 gives fallBlock, or blockF when the player is above 40 and rand
						// is not a multiple of 3. 600..850 gives blockA, or blockF above 45.
						// 851..900 gives blockD and 901..999 gives blockE.
						int rand = Random.Range(0, 1000);
						if(rand < 600)
						{
							//配置
							if(player.transform.position.y > 40 && rand % 3 != 0)
							{
								fbs.Add (cube.AddComponent<blockF>());
							}
							else
							{
								fbs.Add (cube.AddComponent<fallBlock>());
							}
						}
						else if(rand <= 850)
						{
							if(player.transform.position.y > 45)
							{
								fbs.Add (cube.AddComponent<blockF>());
							}
							else
							{
								fbs.Add (cube.AddComponent<blockA>());
							}
						}
						else if(rand <= 900)
						{
							fbs.Add (cube.AddComponent<blockD>());
						}
						else
						{
							fbs.Add (cube.AddComponent<blockE>());
						}
					}
					
					// creatkage2 attaches to the last fbs entry, so it must follow the fbs.Add in
					// every branch above.
					creatkage2(i, r);
				}
			}
		}
	}
	
	void creatkage2(int x, int y)
	{
		GameObject kage = GameObject.CreatePrimitive (PrimitiveType.Cube);
		setCubePos (kage, x, y);
		kage.transform.localScale = new Vector3(0.3f, 300, 0.3f);
		kage.transform.parent = fbs[fbs.Count - 1].transform;
		fbs[fbs.Count - 1].k = kage;
		kage.AddComponent<kage2>();
		kage.name = "kage";
	}
	
	void creatkage3(int x, int y)
	{
		GameObject kage = GameObject.CreatePrimitive (PrimitiveType.Cube);
		kage.name = "kage";
		setCubePos (kage, x, y);
		kage.transform.localScale = new Vector3(0.3f, 300, 0.3f);
		kage.transform.parent = fbs[fbs.Count - 1].transform;
		fbs[fbs.Count - 1].k = kage;
		kage.AddComponent<kage3>();
	}
}
