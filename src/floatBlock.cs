/*
 * Drives a block that starts hidden; once floatCubeManager reveals it, it bobs between its start
 * and 20 units higher, ends the game on player contact and destroys any "Cube" it meets.
 */
using UnityEngine;

public class floatBlock : MonoBehaviour {
	public float bias;
	
	Vector3 tmpPos;
	
	// Use this for initialization
	void Start () {
		tmpPos = transform.position;
		GetComponent<BoxCollider>().size = new Vector3(0.99f,1f,0.99f);
		gameObject.GetComponent<Renderer>().enabled = false;
		gameObject.GetComponent<Collider>().enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		// |sin| repeats every pi/0.1, about 31.4 s, and bias shifts the phase; with bias 0.5 the
		// block is at the top when Time.time is 0.
		float move = Mathf.Abs(Mathf.Sin(Time.time * 0.1f + bias * Mathf.PI));
		GetComponent<Rigidbody>().MovePosition(tmpPos + Vector3.up * move *20);
	}
	
	public void OnTriggerEnter(Collider col){
		if(col.gameObject.name == "player"){
			print ("GameOver");
			Application.LoadLevel ("gameover");
		}
		if(col.gameObject.name == "Cube"){
			Destroy (col.gameObject);
		}
	}
}
