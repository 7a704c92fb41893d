/*
 * Moves a wall around the four corners of a square at height top, one side per limitTime seconds,
 * and loads the "gameover" scene when the object named "player" enters its trigger.
 */
using UnityEngine;

public class breakKabe : MonoBehaviour {
	
	private float timer = 0;
	public float limitTime = 0.5f;
	public float top = 60;
	
	private int state = 0;
	private Vector3 move;
	private Vector3 startPos;
	// Use this for initialization
	void Start () {
		startPos = new Vector3(8.5f,top,8.5f);
		transform.position = startPos;
		move = new Vector3(0,0,-8.5f);
	}
	
	// Update is called once per frame
	void Update () {
		if(timer < limitTime){
			timer += Time.deltaTime;
			// The offset grows from 0 to 2*move, so each side spans 17 units, e.g. z 8.5 to -8.5,
			// which is the next phase's start corner.
			GetComponent<Rigidbody>().MovePosition(startPos + move * timer * 2 / limitTime);
		}else{
			timer = 0;
			state++;
			if(state%4 == 0){
				move = new Vector3(0,0,-8.5f);
				startPos = new Vector3(8.5f,top,8.5f);
			}else if(state%4 == 1){
				move = new Vector3(-8.5f,0,0);
				startPos = new Vector3(8.5f,top,-8.5f);
			}else if(state%4 == 2){
				move = new Vector3(0,0,8.5f);
				startPos = new Vector3(-8.5f,top,-8.5f);
			}else{
				move = new Vector3(8.5f,0,0);
				startPos = new Vector3(-8.5f,top,8.5f);
			}
		}
	}
	
	public void OnTriggerEnter(Collider col){
		if(col.gameObject.name == "player"){
			print ("GameOver");
			Application.LoadLevel ("gameover");
		}
	}
}
