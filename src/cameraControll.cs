/*
 * Orbits this camera around the object named "player" each frame. inputRad turns inputKyeControl
 * values into changes to a horizontal angle, a vertical angle and a distance, each kept in range
 * by its property, and rollCamera turns those into an offset and aims 1.3 units above the player.
 * Start plays this object's AudioSource only when opControl.bgm is set.
 */
using UnityEngine;


public class cameraControll : MonoBehaviour {
	
	private GameObject playChara;
	float hRad_t;
	float distance_t = 3;
	float vRad_t = 30;
	
	// Use this for initialization
	void Start () {
		playChara = GameObject.Find("player");
		if(opControl.bgm){
			this.gameObject.GetComponent<AudioSource>().Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
		inputRad();
		rollCamera();
    }
	public float distance{
		get{
			return distance_t;
		}
		set{
			if(value < 1){
				distance_t = 1;
			}else if(value > 30){
				distance_t = 30;
			}else{
				distance_t = value;
			}
		}
	}
	public float hRad{
		get{
			return hRad_t;
		}
		set{
			if(value < 0){
				// Only one 360 shift is applied, so -10 becomes 350 and 370 becomes 10.
				hRad_t = value+360;
			}else if(value > 360){
				hRad_t = value-360;
			}else{
				hRad_t = value;
			}
		}
	}
	public float vRad{
		get{
			return vRad_t;
		}
		set{
			if(value < -5){
				vRad_t = -5;
			}else if(value > 70){
				vRad_t = 70;
			}else{
				vRad_t = value;
			}
		}
	}
	
	void inputRad(){
		hRad += 200*Time.deltaTime*inputKyeControl.cameraHorizontal;
		vRad -= 200*Time.deltaTime*inputKyeControl.cameraVertical;
		distance -= 20*Time.deltaTime*inputKyeControl.cameraZoom;
	}
	
	void rollCamera(){
		var x = Mathf.Sin((hRad/180)*Mathf.PI)*distance;
		var z = Mathf.Cos((hRad/180)*Mathf.PI)*distance;
		// Height comes from sin(vRad) alone, while x and z ignore vRad; hRad 0, vRad 30, distance
		// 3 gives an offset of (0, 1.5+1.3, 3).
		var y = Mathf.Sin((vRad/180)*Mathf.PI)*distance;
		
		var camPos = new Vector3(x,y+1.3f,z);
		
		transform.position = playChara.transform.position + camPos;
        transform.LookAt(playChara.transform.position+new Vector3(0,1.3f,0));
	}
}
