/*
 * Drives the player. Each frame it loads "gameover" after a fall below y -10, raises or lowers
 * speed depending on whether a direction is held, and handles a jump request; otherwise it turns
 * and moves the rigidbody toward a heading relative to the camera. Start attaches cameraControll
 * to "Main Camera" and keeps "goal" for the progress label. Jumping is gated by two flags:
 * jumpMotion spans the timed coroutine, and jump is cleared by touching ground objects and set
 * when leaving them.
 */
using UnityEngine;
using System.Collections;

public class playerControl : MonoBehaviour {
	
	private GameObject goalObj;
	float speed_t;
	Animator animator;
	public bool jump;
	public bool jumpMotion;
	AudioSource audioSource;
	public AudioClip[] voice;
	
	Transform cameraTF;
	
	// Use this for initialization
	void Start () {
		animator = this.gameObject.GetComponent<Animator>();
		audioSource = this.gameObject.AddComponent<AudioSource>();
		cameraTF = GameObject.Find("Main Camera").transform;
		cameraTF.gameObject.AddComponent<cameraControll>();
		goalObj = GameObject.Find("goal");
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.y < -10){
			Application.LoadLevel("gameover");
		}
		speedUpdate();
		// A frame that starts a jump skips movement.
		if(jumpButtonCheck()){return;}
		if(speed != 0)movePos();
	}

	public float speed{
		get{
			return speed_t;
		}
		set{
			if(value > 3){
				speed_t = 3;
			}else if(value < 0){
				speed_t = 0;
			}else{
				speed_t = value;
			}
		}
	}

	/// <summary>
	/// Speed gains 5 per second while a direction is held and loses 10 per second otherwise, so
	/// within the 0..3 clamp it reaches its top in 0.6 s and drops to zero in 0.3 s; playback
	/// speeds up by 10% per speed unit only outside a jump, which uses its own rate of 0.85.
	/// </summary>
	void speedUpdate(){
		if(inputKyeControl.stickArrow != 0){
			speed += Time.deltaTime*5;
		}else{
			speed -= Time.deltaTime*10;
		}
		if(speed < 0){
			speed = 0;
		}
		animator.SetFloat("speed",speed);

		if(!jumpMotion && !jump){
			animator.speed = 1+speed*0.1f;
		}
	}
	
	bool jumpButtonCheck(){
		if(inputKyeControl.jumpButton && !jump && !jumpMotion){
			animator.SetTrigger("jump");
			jumpMotion = true;
			animator.speed = 0.85f;
			StartCoroutine(WaitJumpAdd());
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Has the same jump gate as jumpButtonCheck but no input test, so SendMessage can call it.
	/// </summary>
	bool jumpButtonCheck_A(){
		if(!jump && !jumpMotion){
			animator.SetTrigger("jump");
			jumpMotion = true;
			animator.speed = 0.85f;
			StartCoroutine(WaitJumpAdd());
			return true;
		}
		return false;
	}
	
	void movePos(){
		var worldrad = transform.rotation.eulerAngles;
		var cameraAngle = cameraTF.transform.eulerAngles.y;
		

		var targetRad = cameraAngle;
		var arrowAngle = inputKyeControl.arrowAngle;

		// Camera yaw and stick angle each lie in 0..360, so one subtraction brings the sum back
		// under 360.
		targetRad += arrowAngle;
		if(targetRad > 360){
			targetRad -= 360;
		}
		// ss is the squared gap, and below 180 (a gap under about 13.4 degrees) turning slows: a
		// 10-degree gap gives 100/1800, about 0.056, instead of 2.
		var ss = Mathf.Pow(((worldrad.y -targetRad)),2);

		float plusAng = 2.0f;
		if(ss < 180){
			plusAng = ss/1800;
		}
		// Turns the shorter way around; when no direction is held, arrowAngle is 0, so targetRad
		// equals the camera yaw and the facing stays put while speed decays.
		if(worldrad.y > targetRad && targetRad != cameraAngle){
			if(worldrad.y - targetRad > 180){
				worldrad.y += Time.deltaTime*300*plusAng+1;
			}else{
				worldrad.y -= Time.deltaTime*300*plusAng+1;
			}
		}
		else if(worldrad.y < targetRad && targetRad != cameraAngle){
			if(targetRad - worldrad.y > 180){
				worldrad.y -= Time.deltaTime*300*plusAng+1;
			}else{
				worldrad.y += Time.deltaTime*300*plusAng+1;
			}
		}
		// Each turning step is at least 1 degree, so once within 3 degrees the facing snaps onto
		// the target.
		if((worldrad.y-3) < targetRad && (worldrad.y+3) > targetRad){
			worldrad.y = targetRad;
		}
		transform.eulerAngles = worldrad;
		var charaRad = worldrad.y;
		var charaZ = Mathf.Cos((charaRad/180)*Mathf.PI)*speed;
		var charaX = Mathf.Sin((charaRad/180)*Mathf.PI)*speed;
		Vector3 vec = Vector3.zero;
		vec.z = charaZ;
		vec.x = charaX;
		// Scaling by speed a second time makes the displacement grow with speed squared, so speed
		// 3 moves 9 units per second.
		vec = vec*speed;
		rigidbody.MovePosition(transform.position+vec*Time.deltaTime);
	}
	/// <summary>
	/// Applies the force after 0.3 s, sets jump at 0.7 s and clears jumpMotion at 1.5 s;
	/// WaitForSeconds uses scaled time, so pausing holds the sequence. Random.Range(0,2) picks
	/// voice[0] or voice[1].
	/// </summary>
	IEnumerator WaitJumpAdd(){
		yield return new WaitForSeconds(0.3f);
		this.rigidbody.AddForce(0,8,0,ForceMode.VelocityChange);
		audioSource.clip = voice[Random.Range(0,2)];
		audioSource.Play();
		yield return new WaitForSeconds(0.4f);
		jump = true;
		yield return new WaitForSeconds(0.8f);
		jumpMotion = false;
	}

	/// <summary>
	/// Objects named "Cube", "blockN" and "yuka" count as ground.
	/// </summary>
	void OnCollisionEnter(Collision col) {
		if(col.gameObject.name == "Cube" || col.gameObject.name == "blockN"){
			jump = false;
		}
		if(col.gameObject.name == "yuka"){
			jump = false;
		}
	}
	void OnCollisionStay(Collision col) {
		if(col.gameObject.name == "Cube" || col.gameObject.name == "blockN"){
			jump = false;
		}
		if(col.gameObject.name == "yuka"){
			jump = false;
		}
	}
	void OnCollisionExit(Collision col) {
		if(col.gameObject.name == "Cube" || col.gameObject.name == "blockN"){
			jump = true;
		}
		if(col.gameObject.name == "yuka"){
			jump = true;
		}
	}
	/// <summary>
	/// Shows the player's height as a percentage of the goal's height, drawn twice with a 2-pixel
	/// offset for a black shadow; sizes scale from a screen height of 720.
	/// </summary>
	void OnGUI(){
		var scaleRatio = Screen.height/720f;
		
		GUI.skin.label.fontSize = (int)(36*scaleRatio);
		GUI.Label (new Rect(22*scaleRatio,202*scaleRatio,300,100),"<color=black>ゴールまで"+(int)((transform.position.y/goalObj.transform.position.y)*100)+"%</color>");
		GUI.Label (new Rect(20*scaleRatio,200*scaleRatio,300,100),"<color=white>ゴールまで"+(int)((transform.position.y/goalObj.transform.position.y)*100)+"%</color>");
	}
}
