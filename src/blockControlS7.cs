/*
 * Spawns one falling cube per creatBlock call, picks its block component by weighted chance, may
 * stretch it along one axis, and hangs a thin, tall kage cube under it through creatkage2. Once
 * the player has been seen above height 20, floatOn is set, which makes blockE possible and sets
 * limitTime to 0.85.
 */
using UnityEngine;

public class blockControlS7 : blockControlBase 
{
	public GameObject player;
	public bool floatOn;
	
	public override void initialize()
	{
		base.initialize();
		player = GameObject.Find ("player");
	}

	public override void creatBlock ()
	{
		Vector2 vec = select_block();
		GameObject cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
		
		setCubePos (cube, (int)vec.x, (int)vec.y);
		
		cube.AddComponent<Rigidbody>();
		cube.transform.localScale = new Vector3(blockWidth,blockHeight,blockWidth);
		cube.transform.parent = gameObject.transform;
		cube.GetComponent<BoxCollider>().size = new Vector3(0.99f, 1, 0.99f);
		
		int co = 0;

		// Nothing in this class clears floatOn, so after one spawn with the player above 20 every
		// later spawn uses the wider range.
		if(player.transform.position.y > 20)
		{
			floatOn = true;
		}

		if(floatOn)
		{
			co = 15;
			limitTime = 0.85f;
		}

		// The range is 0..27 normally and 0..42 with floatOn, so values from 29 up, which give
		// blockE, only occur then. For example, rans 25 gives blockD and 28 gives blockN.
		int rans = Random.Range (0, 20 + 8 + co);
		if(rans < 20) 
		{
			fbs.Add (cube.AddComponent<fallBlock>());
		}
		else if(rans <= 23)
		{
			fbs.Add (cube.AddComponent<blockB>());
		}
		else if(rans <= 26)
		{
			fbs.Add (cube.AddComponent<blockD>());
		}
		else if (rans <= 28)
		{
			fbs.Add (cube.AddComponent<blockN>());
			cube.name = "blockN";
		}
		else
		{
			fbs.Add (cube.AddComponent<blockE>());
		}

		int rand = Random.Range(0, 20);
		// Inner cells (1..3 on both axes) with rand 0..5 use rans % 3 to double the width along x
		// or z. Any other case with rand 0..4 doubles the height instead.
		if(vec.x > 0 && vec.x < 4 && vec.y > 0 && vec.y < 4 && rand < 6)
		{
			if(rans % 3 == 0)
			{
				cube.transform.localScale = new Vector3(blockWidth*2,blockHeight,blockWidth);
			}
			else if(rans % 3 == 1)
			{
				cube.transform.localScale = new Vector3(blockWidth,blockHeight,blockWidth);
			}
			else if(rans % 3 == 2)
			{
				cube.transform.localScale = new Vector3(blockWidth,blockHeight,blockWidth*2);
			}
		}
		else if(rand < 5)
		{
			cube.transform.localScale = new Vector3(blockWidth,blockHeight*2,blockWidth);
		}
		creatkage2 ((int)vec.x, (int)vec.y);
	}

	void creatkage2(int x, int y)
	{
		GameObject kage = GameObject.CreatePrimitive (PrimitiveType.Cube);
		setCubePos (kage, x, y);
		kage.transform.localScale = new Vector3(0.3f, 300, 0.3f);
		// This must run right after the cube's component is added to fbs, because the kage is
		// parented to the last entry of fbs and stored in that entry's k.
		kage.transform.parent = fbs[fbs.Count - 1].transform;
		fbs[fbs.Count - 1].k = kage;
		kage.AddComponent<kage3>();
		kage.name = "kage";
	}
}
