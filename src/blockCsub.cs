using UnityEngine;

/// <summary>
/// Fast-falling block that crushes falling stackable blocks and stacks on settled ones.
/// </summary>
public class blockCsub : blockB
{
	public override void fallPower()
	{
		if(down)
		{
			// The speed is forced to 40 on every call while falling, which overrides gravity.
			rigidbody.velocity = new Vector3(0, -40, 0);
		}
		
		blockName = "speedFall";
	}
	
	public override void stopBlock (Collision col)
	{
		if(col.gameObject.name == "blockN" || col.gameObject.name == "Cube")
		{
			// A block without a fallBlock (a spent blockD) is landed on. When both are still
			// falling, this one crushes the other and keeps going.
			if(col.gameObject.GetComponent<fallBlock>() != null && col.gameObject.GetComponent<fallBlock>().down && down)
			{
				DestroyObject (col.gameObject);
				return;
			}
		}
		
		if(col.gameObject.name == "yuka" || col.gameObject.name == "Cube" || col.gameObject.name == "blockN")
		{
			down = false;
			GetComponent<BoxCollider>().size = new Vector3(1, 1, 1);
			DestroyObject (rigidbody);
			DestroyObject (k);
			last ();
		}
	}
}
