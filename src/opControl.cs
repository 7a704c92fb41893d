/*
 * Controls the title menu on two screens: "top" drives the menubutton array and "option" drives
 * the optionbutton array. Focus moves, clicks and FocusOff act on the array that matches the
 * current state. Keyboard, joystick and mouse input all end in a click method here, called through
 * SendMessage with the button's clickOrder. Each option changes the screen mode, the input mode or
 * the BGM setting, then returns to the top menu, and the BGM choice is stored through saveload.
 */
using UnityEngine;

public class opControl : MonoBehaviour {
	public string state = "top";
	
	public menubutton[] top = new menubutton[3];
	public optionbutton[] ob = new optionbutton[4];
	/// <summary>
	/// Because bgm is static, the BGM choice survives scene loads; the option screen reads it to
	/// mark the matching button.
	/// </summary>
	public static bool bgm = true;

	private float timer = 0;
	// Use this for initialization
	void Start () {
		// saveload is set up here, before any option click writes to it.
		saveload.initialize();
		foreach(optionbutton o in ob){
			// Option buttons start hidden and without colliders, so the mouse cannot reach them
			// until optionClick shows them.
			o.GetComponent<Renderer>().enabled = false;
			o.GetComponent<Collider>().enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.RightArrow) | Input.GetKeyDown(KeyCode.DownArrow)){
			nextFocus();
		}else if(Input.GetKeyDown(KeyCode.UpArrow) | Input.GetKeyDown(KeyCode.LeftArrow)){
			prevFocus();
		}else if(Input.GetKeyDown(KeyCode.Z) | Input.GetKeyDown(KeyCode.Space)){
			if(state == "top"){
				foreach(menubutton m in top){
					if(m.onFocus){
						SendMessage(m.clickOrder);
					}
				}
			}else{
				foreach(optionbutton m in ob){
					if(m.onFocus){
						SendMessage(m.clickOrder);
					}
				}
			}
		}
		
		if(Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.UpArrow)){
			return;
		}
		
		if(Input.GetJoystickNames().Length != 0){
			// A Vertical axis of -1 or 1 moves focus with a 0.3 s repeat delay, and a centred axis
			// resets the delay.
			if(Input.GetAxisRaw ("Vertical") == -1 && timer <= 0){
				nextFocus();
				timer = 0.3f;
			}else if(Input.GetAxisRaw ("Vertical") == 1 && timer <= 0){
				prevFocus();
				timer = 0.3f;
			}else if(Input.GetKeyDown(KeyCode.JoystickButton3)){
				if(state == "top"){
					foreach(menubutton m in top){
						if(m.onFocus){
							SendMessage(m.clickOrder);
						}
					}
				}else{
					foreach(optionbutton m in ob){
						if(m.onFocus){
							SendMessage(m.clickOrder);
						}
					}
				}
			}
			
			if(Input.GetAxisRaw ("Vertical") == 0){
				timer = 0f;
			}else{
				timer -= Time.deltaTime;
			}
		}
	}
	
	void nextFocus(){
		if(state == "top"){
			foreach(menubutton m in top){
				if(m.onFocus){
					m.nextFocusFunction();
					return;
				}
			}
			top[0].getFocus();
		}else{
			foreach(optionbutton m in ob){
				if(m.onFocus){
					m.nextFocusFunction();
					return;
				}
			}
			ob[0].getFocus();
		}
	}
	
	void prevFocus(){
		if(state == "top"){
			foreach(menubutton m in top){
				if(m.onFocus){
					m.prevFocusFunction();
					return;
				}
			}
			top[0].getFocus();	
		}else{
			foreach(optionbutton m in ob){
				if(m.onFocus){
					m.prevFocusFunction();
					return;
				}
			}
			ob[0].getFocus();
		}
	}
	
	public void FocusOff(){
		if(state == "top"){
			foreach(menubutton m in top){
				m.onFocus = false;
			}
		}else{
			foreach(optionbutton m in ob){
				m.onFocus = false;
			}
		}
	}
	
	void startClick(){
		Application.LoadLevel ("stage");
	}
	
	void optionClick(){
		foreach(menubutton m in top){
			m.GetComponent<Renderer>().enabled = false;
			m.GetComponent<Collider>().enabled = false;
		}
		foreach(optionbutton m in ob){
			m.GetComponent<Renderer>().enabled = true;
			m.GetComponent<Collider>().enabled = true;
		}
		selectSet();
		state = "option";
	}
	
	void selectSet(){
		GameObject.Find("BGM").GetComponent<Renderer>().enabled = true;
		// ob[0] and ob[1] are the BGM on/off pair; exactly one of them is selected, and the
		// selected one is drawn at alpha 0.7.
		ob[0].selected = bgm;
		ob[1].selected = !bgm;
		if(ob[0].selected){
			ob[0].gameObject.GetComponent<Renderer>().material.SetColor("_Color",new Color(1f,1f,1f,0.7f));
		}else{
			ob[0].gameObject.GetComponent<Renderer>().material.SetColor("_Color",new Color(1f,1f,1f,1f));
		}
		
		if(ob[1].selected){
			ob[1].gameObject.GetComponent<Renderer>().material.SetColor("_Color",new Color(1f,1f,1f,0.7f));
		}else{
			ob[1].gameObject.GetComponent<Renderer>().material.SetColor("_Color",new Color(1f,1f,1f,1f));
		}
	}
	
	void returnMenu(){
		foreach(menubutton m in top){
			m.GetComponent<Renderer>().enabled = true;
			m.GetComponent<Collider>().enabled = true;
		}
		foreach(optionbutton m in ob){
			m.GetComponent<Renderer>().enabled = false;
			m.GetComponent<Collider>().enabled = false;
		}
		// selectSet turns the "BGM" label on, so hiding it must come after that call.
		selectSet();
		GameObject.Find("BGM").GetComponent<Renderer>().enabled = false;
		// state switches last; FocusOff and the focus moves read it to choose which array to act
		// on.
		state = "top";
	}
	
	void syuryoClick(){
		Application.Quit();
	}
	
	void fullClick(){
		Screen.fullScreen = true;
		returnMenu();
	}
	
	void winClick(){
		Screen.fullScreen = false;
		returnMenu();
	}
	
	void keyClick(){
		inputKyeControl.inputMode = "key";
		returnMenu();
	}
	
	void joyClick(){
		inputKyeControl.inputMode = "Joy";
		returnMenu();
	}
	
	void bgmOnClick(){
		bgm = true;
		// The choice is written and saved at once, then the menu returns to the top screen.
		saveload.setBool("bgm",true);
		saveload.save();
		returnMenu();
	}
	
	void bgmOffClick(){
		bgm = false;
		saveload.setBool("bgm",false);
		saveload.save();
		returnMenu();
	}
}
