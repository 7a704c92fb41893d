/*
 * Runs the pause menu. Arrow keys or the gamepad Vertical axis move focus among the menubutton
 * entries in pb, and Z, Space or gamepad button 3 sends the focused entry's clickOrder to this
 * object by SendMessage, naming handlers such as the three below. Each handler sets Time.timeScale
 * back to 1 and clears the static posing flag that poseMode and jumpButton read.
 */
using UnityEngine;

public class poseControl : MonoBehaviour {

	public menubutton[] pb = new menubutton[3];
	public bool vert;
	public static bool posing = false;

	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.RightArrow)){
			nextFocus();
		}else if(Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.LeftArrow)){
			prevFocus();
		}else if (Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.Space)){
			foreach(menubutton i in pb){
				if(i.onFocus){
					SendMessage(i.clickOrder);
				}
			}
		}


		// The gamepad block is skipped while Up or Down is held.
		if(Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.UpArrow)){
			return;
		}

		// vert latches after one focus step and clears only when the axis returns to 0, so a held
		// stick moves focus once.
		if(Input.GetJoystickNames().Length != 0){
			if(Input.GetAxisRaw("Vertical") == -1 && !vert){
				nextFocus();
				vert = true;
			}else if (Input.GetAxisRaw("Vertical") == 1 && !vert){
				prevFocus();
				vert = true;
			}else if(Input.GetKeyDown(KeyCode.JoystickButton3)){
				foreach(menubutton i in pb){
					if(i.onFocus){
						SendMessage(i.clickOrder);
					}
				}
			}

			if(Input.GetAxisRaw("Vertical") == 0){
				vert = false;
			}
		}
	}


	/// <summary>
	/// Hands the step to the focused button; when none has focus, the first entry takes it, so the
	/// first press only highlights.
	/// </summary>
	void nextFocus(){
		foreach(menubutton i in pb){
			if(i.onFocus){
				i.nextFocusFunction();
				return;
			}
		}
		
		pb[0].getFocus();
		
		return;
	}

	void prevFocus(){
		foreach(menubutton i in pb){
			if(i.onFocus){
				i.prevFocusFunction();
				return;
			}
		}
		
		pb[0].getFocus();
		
		return;
	}

	public void FocusOff(){
		foreach (menubutton i in pb) {
			i.onFocus = false;
		}
	}

	void restartClick(){
		Time.timeScale = 1;
		posing = false;
		Application.LoadLevel (Application.loadedLevelName);
	}
	/// <summary>
	/// Removes the pause object and resumes without reloading the level.
	/// </summary>
	void saikaiClick(){
		Destroy (GameObject.Find ("poseObj"));
		posing = false;
		Time.timeScale = 1;
	}
	void titleClick(){
		Time.timeScale = 1;
		posing = false;
		Application.LoadLevel ("op");
	}
}
