/*
 * Toggles pause with P or gamepad button 9. Pausing loads the "pose" scene additively, sets
 * poseControl.posing and sets Time.timeScale to 0; unpausing destroys the object named poseObj and
 * sets the time scale back to 1. In "Mob" mode an on-screen button at the top right also pauses.
 */
using UnityEngine;

public class poseMode : MonoBehaviour {

	public Texture2D tex;
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.P)){
			if(!poseControl.posing){
				Application.LoadLevelAdditive("pose");
				poseControl.posing = true;
				Time.timeScale = 0;
			}else{
				Destroy(GameObject.Find("poseObj"));
				poseControl.posing = false;
				Time.timeScale = 1;
			}
		}

		if(Input.GetJoystickNames().Length != 0){
			if(Input.GetKeyDown(KeyCode.JoystickButton9)){
				if(!poseControl.posing){
					Application.LoadLevelAdditive("pose");
					poseControl.posing = true;
					Time.timeScale = 0;
				}else{
					Destroy(GameObject.Find("poseObj"));
					poseControl.posing = false;
					Time.timeScale = 1;
				}
			}
		}
	}

	void OnGUI () {
		if(inputKyeControl.inputMode != "Mob")return;
		var screenWidth = Screen.width;
		GUI.skin.button.normal.background = tex;
		GUI.skin.button.hover.background = tex;
		GUI.skin.button.active.background = tex;
		// The button is hidden while paused, and pose() checks posing again before loading.
		if(!poseControl.posing && GUI.Button(new Rect (screenWidth*0.8f,0,screenWidth*0.2f,screenWidth*0.0625f*1.5f),"")){
			pose();
		}
	}
	void pose(){
		if(!poseControl.posing){
			Application.LoadLevelAdditive("pose");
		}
		poseControl.posing = true;
		Time.timeScale = 0;
	}
}
