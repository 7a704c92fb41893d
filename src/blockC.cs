/*
 * A red countdown block that, on landing, stops falling, removes its rigidbody and shadow, and
 * asks par to spawn a block in each neighbouring cell of the 5x5 grid.
 */
using UnityEngine;

public class blockC : blockB {
	public blockControlBase par;
	public int x;
	public int y;
	public override void initialize()
	{
		base.initialize ();
		renderer.material.color = Color.red;
	}
	public override void stopBlock ( Collision col)
	{
		if(col.gameObject.name == "yuka"||col.gameObject.name == "Cube" || (col.gameObject.name == "blockN" && down))
		{
			// Hitting a "speedFall" block that is still falling does not count as landing.
			if(col.gameObject.GetComponent<fallBlock>() != null && col.gameObject.GetComponent<fallBlock>().blockName == "speedFall" && col.gameObject.GetComponent<fallBlock>().down)
				return;

			
			down = false;
			GetComponent<BoxCollider>().size = new Vector3(1,1,1);
			
			last();
			Destroy(rigidbody);
			Destroy(k);
			print (col.gameObject.name);
			for(int dx = -1; dx <= 1; dx ++)
			{
				for(int dy = -1; dy <= 1; dy++)
				{
					int x1 = x + dx;
					int y1 = y + dy;
					if(!(dx == 0 && dy == 0))
					{
						// Example: at x=0, y=4 only three neighbours pass this check: (0,3), (1,3)
						// and (1,4).
						if(x1 >= 0 && x1 < 5 &&y1 >= 0 && y1<5)
						{
							par.creatBlock2(x1,y1);
						}
					}
				}
			}
		}
	}

}
