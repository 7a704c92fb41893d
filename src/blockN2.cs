/*
 * Makes a blockN fall at a fixed 20 units per second. While falling, it also destroys a blockN
 * that is still falling, so it only lands on yuka or on a blockN that has already landed.
 */
using UnityEngine;

public class blockN2 : blockN
{
	public override void fallPower()
	{
		if(down)
		{
			rigidbody.velocity = new Vector3(0, -20, 0);
		}
	}
	
	public override void stopBlock (Collision col)
	{
		if(col.gameObject.name == "Cube")
		{
			if(down == true)
			{
				DestroyObject (col.gameObject);
				return;
			}
		}
		
		if(col.gameObject.name == "blockN")
		{
			// GetComponent<fallBlock> finds the blockN component because blockN derives from
			// fallBlock.
			if(col.gameObject.GetComponent<fallBlock>().down == true && down == true)
			{
				DestroyObject (col.gameObject);
				return;
			}
		}
		
		if(col.gameObject.name == "yuka" || col.gameObject.name == "blockN")
		{
			down = false;
			GetComponent<BoxCollider>().size = new Vector3(1, 1, 1);
			DestroyObject (rigidbody);
			DestroyObject (k);
			last ();
		}
	}
}
