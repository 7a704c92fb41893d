/*
 * Spawns one falling cube per creatBlock call and, every frame, switches the yuka object's
 * collider and renderer off and on by a timer. Special picks come from sum_number before the
 * random roll: a blockC gets this controller and its cell coordinates, and a blockN is named so
 * other blocks recognise it. creatBlock2 builds a blockCsub cube at a given cell with a kage3
 * column.
 */
using UnityEngine;

public class blockControlS9 : blockControlBase 
{
	float yukaBreak = 9;
	
	public override void updateFunction()
	{
		// yukaBreak starts at 9, so yuka is shown for the first 9 seconds. It is hidden while the
		// timer falls from 0 to -15, then reset to 5, so later cycles show it for 5 seconds and
		// hide it for 15.
		yukaBreak -= Time.deltaTime;
		if(yukaBreak < 0)
		{
			GameObject.Find ("yuka").collider.enabled = false;
			GameObject.Find ("yuka").renderer.enabled = false;
		}
		else
		{
			GameObject.Find ("yuka").collider.enabled = true;
			GameObject.Find ("yuka").renderer.enabled = true;
		}
		
		if(yukaBreak < -15)
		{
			yukaBreak = 5;
		}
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
		
		// rand is 0..23: 0..11 gives fallBlock, 12..14 blockF, 15..18 blockB, 19..20 blockD,
		// 21..22 blockE and 23 blockA.
		int rand = Random.Range (0, 11 + 4 + 5 + 4);
		// The modulo tests come first, so any multiple of 12, including 0 and 60, gives blockC.
		// blockN comes only from multiples of 20 that 12 does not divide, such as 20 or 40.
		if(sum_number % 12 == 0) 
		{
			blockC bc = cube.AddComponent<blockC>();
			fbs.Add (bc);
			bc.par = this;
			bc.x = (int)vec.x;
			bc.y = (int)vec.y;
		}
		else if(sum_number % 20 == 0)
		{
			fbs.Add (cube.AddComponent<blockN>());
			cube.name = "blockN";
		}
		else if(rand < 12)
		{
			fbs.Add (cube.AddComponent<fallBlock>());
		}
		else if(rand < 15)
		{
			fbs.Add (cube.AddComponent<blockF>());
		}
		else if(rand <= 18)
		{
			fbs.Add (cube.AddComponent<blockB>());
		}
		else if(rand <= 20)
		{
			fbs.Add (cube.AddComponent<blockD>());
		}
		else if(rand <= 22)
		{
			fbs.Add (cube.AddComponent<blockE>());
		}
		else
		{
			fbs.Add (cube.AddComponent<blockA>());
		}
		
		creatkage ((int)vec.x, (int)vec.y);
	}
	
	public override void creatBlock2(int x, int y)
	{
		GameObject cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
		
		// Uses blockPos directly rather than setCubePos, so x and y must be valid indices into
		// blockPos.
		cube.transform.position = blockPos[x, y];
		
		cube.AddComponent<Rigidbody>();
		cube.transform.localScale = new Vector3(blockWidth,blockHeight,blockWidth);
		cube.GetComponent<BoxCollider>().size = new Vector3(0.99f, 1, 0.99f);
		cube.transform.parent = gameObject.transform;
		
		cube.name = "Cube";
		
		fbs.Add (cube.AddComponent<blockCsub>());
		
		// creatkage3 parents its column to the last fbs entry, so it must follow the fbs.Add of
		// the blockCsub.
		creatkage3 (x, y);
	}
	
	void creatkage2(int x, int y)
	{
		GameObject kage = GameObject.CreatePrimitive (PrimitiveType.Cube);
		kage.name = "kage";
		setCubePos (kage, x, y);
		kage.transform.localScale = new Vector3(1.2f, 300, 1.2f);
		kage.transform.parent = fbs[fbs.Count - 1].transform;
		fbs[fbs.Count - 1].k = kage;
		kage.AddComponent<kage2>();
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
