/*
 * Drives a block that falls at a fixed speed along Y, locks onto a grid of heights when it lands
 * on the floor or on other blocks, and ends the game if it hits the player while falling. Start,
 * Update and OnCollisionEnter each call public virtual steps that a subclass can override.
 */
using UnityEngine;

public class fallBlock : MonoBehaviour {
	
	public GameObject k;
	public bool down = true;
	public string blockName = "Cube";
	// Use this for initialization
	void Start () {
	
		initialize ();
	}

	public virtual void initialize(){
	
		GetComponent<Rigidbody>().useGravity = false;
			
		GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
		
		GetComponent<Rigidbody>().freezeRotation = true;
		
		// Random.Range with ints excludes 15, so num is 0 to 14; only 1 to 9 give a tint, and the
		// rest fall through to white.
		GetComponent<Renderer>().material.color = setColor(Random.Range(0,15));
	}
	
	public virtual Color setColor(int num){
		if(num == 1){
			return new Color(0.5f,0.5f,1f);
		}else if(num == 2){
			return new Color(0.75f,0.5f,1f);
		}else if(num == 3){
			return new Color(1f,0.5f,0.75f);
		}else if(num == 4){
			return new Color(1f,0.5f,0.5f);
		}else if(num == 5){
			return new Color(0.75f,1f,0.5f);
		}else if(num == 6){
			return new Color(1f,0.75f,0.5f);
		}else if(num == 7){
			return new Color(0.5f,1f,1f);
		}else if(num == 8){
			return new Color(0.5f,1f,0.75f);
		}else if(num == 9){
			return new Color(0.5f,1f,0.5f);
		}
		return new Color(1f,1f,1f);
	}
	
	// Update is called once per frame
	void Update () {
		updateFunction ();
		
		if(down){		
			if(transform.localPosition.y < -5){
				Destroy (gameObject);
			}
		}
	}
	
	public virtual void updateFunction(){
		fallPower ();	
	}
	
	public virtual void fallPower(){		
		if(down){
			// Velocity is set every frame instead of using gravity, so the block falls at a steady
			// 10 units per second.
			GetComponent<Rigidbody>().velocity = new Vector3(0,-10,0);
		}
	}
	
	void OnCollisionEnter(Collision col){
		OnColEnterFunc (col);
	}
	
	public virtual void OnColEnterFunc(Collision col) {
		if(down){
			stopBlock (col);
		}
		playerGameOver (col);
	}
	
	public virtual void stopBlock(Collision col){
		if (col.gameObject.name == "yuka" || col.gameObject.name == "Cube" || col.gameObject.name == "blockN") {
			down = false;		
			GetComponent<BoxCollider>().size = new Vector3(1f,1f,1f);
			// With the Rigidbody gone and k destroyed, the block stays put, and setting down to
			// false stops the fall, the cleanup and the player check.
			Destroy(GetComponent<Rigidbody>());
			Destroy(k);
			last();
		}
	}
	
	public virtual void playerGameOver(Collision col){
		if(col.gameObject.name == "player" && down){
			print ("GameOver");
			Application.LoadLevel ("gameover");
		}
	}
	
	public virtual void last(){
		float y = transform.localPosition.y;
		float  ys = transform.localScale.y;
		// Blocks of height 3 that are not on a 0.5 step snap up to the next i*3+1.5, e.g. y 4.2
		// becomes 4.5; other blocks snap up to the next multiple of 1.5, e.g. y 2.0 becomes 3.0.
		if(y*10 % 5 != 0 && ys == 3){
			int i = 0;
			for(i = 0; i * 3 + 1.5f < y; i++);
			Vector3 v = transform.localPosition;
			v.y = i*3 + 1.5f;
			transform.localPosition = v;
		}else{
			int i = 0;
			for(i = 0; i * 1.5f < y; i++);
			Vector3 v = transform.localPosition;
			v.y = i*1.5f;
			transform.localPosition = v;
		}
	}
}
