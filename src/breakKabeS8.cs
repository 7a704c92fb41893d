/*
 * Runs the same corner-to-corner wall cycle, but only while the player is at y 35 or higher, and
 * it ends the game only while active; yukaS8 raises its top as the floor climbs.
 */
using UnityEngine;

public class breakkabeS8 : MonoBehaviour {
	
	private float timer = 0;
	public float limitTime = 1f;
	public float top = -4;
	
	private int state = 0;
	private Vector3 move;
	private Vector3 startPos;
	private GameObject player;
	private bool breakOn;

	void Start () {
		// The first lap runs 100 units below top, and later phases rebuild startPos from top, so
		// any change to top takes effect at the next corner.
		startPos = new Vector3(8.5f,top - 100,8.5f);
		transform.position = startPos;
		move = new Vector3(0,0,-8.5f);
		player = GameObject.Find("player");
	}
	
	void Update () {
		if(player.transform.position.y < 35f){
			// Returning here also pauses the timer and phase, and breakOn false keeps the trigger
			// from ending the game.
			breakOn = false;
			return;
		}
		breakOn = true;
		if(timer < limitTime){
			timer += Time.deltaTime;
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
		if(col.gameObject.name == "player" && breakOn){
			print ("GameOver");
			Application.LoadLevel ("gameover");
		}
	}
}
