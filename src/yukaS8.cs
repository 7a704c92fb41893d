/*
 * Drives a floor that, after a 40 s start delay, repeatedly waits and then rises 3 units at 1 unit
 * per second. It raises the top of the breakKabe2 wall with it and destroys any "Cube" blocks it
 * touches while rising.
 */
using UnityEngine;

public class yukaS8 : MonoBehaviour {
	public float timer = 0;
	public bool start = false;
	public bool move = false;
	public Vector3 movePos;
	GameObject player;
	breakkabeS8 kabe;
	private float startTime = 40f;
	private float limitTime = 25f;
	
	void Start () {
		player = GameObject.Find("player");
		kabe = GameObject.Find("breakKabe2").GetComponent<breakkabeS8>();
	}
	
	// Update is called once per frame
	void Update () {
		if(startTime > 0 && !start){
			startTime -= Time.deltaTime;
		}else{
			start = true;
		}
		
		float lt;
		// The wait drops from 25 s to 2 s while the player is less than 22 units above the floor;
		// for example, floor y 10 and player y 30 give a 2 s wait.
		if(player.transform.position.y - transform.position.y < 22f){
			lt = 2f;
		}else{
			lt = limitTime;
		}
		
		if(timer < lt && start && !move){
			timer += Time.deltaTime;
		}else if(timer >= lt && start && !move){
			move = true;
			movePos = transform.position + Vector3.up * 3f;
		}else if(move){
			if(movePos.y > transform.position.y + 0.1f ){
				transform.position = transform.position + Vector3.up * Time.deltaTime;
				kabe.top += Time.deltaTime;
			}else{
				move = false;
				transform.position = movePos;
				// Snapping sets top to exactly the floor y plus 21, which the per-frame increases
				// only approximate.
				kabe.top = transform.position.y+21f;
				timer = 0f;
			}
		}
		
	}
	
	void OnCollisionEnter(Collision col){
		if(move && col.gameObject.name == "Cube"){
			Destroy(col.gameObject);
		}
	}
	
	void OnCollisionStay(Collision col){
		if(move && col.gameObject.name == "Cube"){
			Destroy(col.gameObject);
		}
	}
}
