/*
 * Colors a falling block black; while falling, it destroys any Cube it hits and stops there for
 * that contact. Landing on yuka or another blockN removes its Rigidbody and kage, sets the
 * collider to full size and calls last.
 */
using UnityEngine;

//足場として利用することのできる黒ブロック

public class blockN : fallBlock
{
	public int x;
	public int y;

	public override void initialize()
	{
		base.initialize();
		renderer.material.color = Color.black;
	}

	public override void stopBlock (Collision col)
	{
		//fallBlockと衝突した際の処理
		if(col.gameObject.name == "Cube")
		{
			if(down == true)
			{
				DestroyObject (col.gameObject);
				return;
			}
		}
		
		//床と衝突した際の処理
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
