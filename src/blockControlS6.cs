/*
 * Spawns one falling cube per creatBlock call at the cell select_block returns. It adds a
 * Rigidbody and one randomly picked block component, stores that component in fbs, then calls
 * creatkage for the same cell.
 */
using UnityEngine;

public class blockControlS6 : blockControlBase 
{
	floatCubeManager fcm;
	
	public override void initialize()
	{
		base.initialize();
		if (GameObject.Find ("floatCube") != null)
			fcm = GameObject.Find ("floatCube").GetComponent<floatCubeManager>();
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
		
		
		
		if(fcm == null)
		{
			co += 10;
		}
		// Without a floatCube object, co is 10 and the range is 0..29, so 20..29 give blockD. With
		// one, the range is 0..19 and blockD never comes up; for example, 12 gives blockB and 17
		// gives blockA.
		int rans = Random.Range (0, 10 + 10 + co);
		if(rans < 10) 
		{
			fbs.Add (cube.AddComponent<fallBlock>());
		}
		else if(rans <= 13)
		{
			fbs.Add (cube.AddComponent<blockB>());
		}
		else if(rans <= 19)
		{
			fbs.Add (cube.AddComponent<blockA>());
		}
		else
		{
			fbs.Add (cube.AddComponent<blockD>());
		}
		
		
		creatkage ((int)vec.x, (int)vec.y);
	}
}
