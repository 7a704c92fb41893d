/*
 * Runs the game-over screen through "start", "stop" and "end": it fades in, shows the menubutton
 * set, handles keyboard, joystick and mouse choices, then either fades out to "op" or reloads
 * stage. A button's clickOrder names a method of this object, such as titleClick or restartClick,
 * which is invoked through SendMessage.
 */
using UnityEngine;

public class gameover : MonoBehaviour {
	public static string stage;
	public string state = "start";
	public GameObject obj;
	Material mat;
	public menubutton[] mb;
	
	public GameObject obj2;
	Material mat2;

	// Use this for initialization
	void Start () {
		mat = obj.GetComponent<Renderer>().material;
		mat.SetFloat("_Opacity",0f);
		
		mat2 = obj2.GetComponent<Renderer>().material;
		mat2.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,0f));
	}
	
	private float timer = 0;

	// Update is called once per frame
	void Update () {
		if("start" == state){
			float opacity = mat.GetFloat("_Opacity");
			// The tint alpha is opacity/510, so opacity 0 to 255 gives alpha 0 to 0.5.
			mat2.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,opacity/510));
			if(opacity < 255){
				// At 100 per second the fade-in takes about 2.55 s.
				mat.SetFloat("_Opacity",opacity + Time.deltaTime*100);
			}else{
				state = "stop";
				
				foreach(menubutton m in mb){
					m.GetComponent<Renderer>().enabled = true;
				}
			}
		}else if(state == "stop"){
			keyCatch();
			mat2.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,0.5f));
		}else if(state == "end"){
			// A key or click zeroes opacity, so the check below loads "op" in the same frame.
			if(Input.anyKeyDown || Input.GetMouseButtonDown(0)){
				mat.SetFloat("_Opacity",0);
				mat2.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,0f));
			}
			
			float opacity = mat.GetFloat("_Opacity");
			mat2.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,opacity/510));
			if(opacity > 0){
				mat.SetFloat("_Opacity",opacity - Time.deltaTime*75);
			}else{
				Application.LoadLevel ("op");
			}
		}
	}
	
	void keyCatch(){
		if(Input.GetKeyDown(KeyCode.RightArrow) | Input.GetKeyDown(KeyCode.DownArrow)){
			nextFocus();
		}else if(Input.GetKeyDown(KeyCode.UpArrow) | Input.GetKeyDown(KeyCode.LeftArrow)){
			prevFocus();
		}else if(Input.GetKeyDown(KeyCode.Z) | Input.GetKeyDown(KeyCode.Space)){
			foreach(menubutton m in mb){
				if(m.onFocus){
					SendMessage(m.clickOrder);
				}
			}
		}
		
		// While up or down is held, the joystick branch is skipped, so the axis check cannot move
		// focus a second time.
		if(Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.UpArrow)){
			return;
		}
		
		if(Input.GetJoystickNames().Length != 0){
			if(Input.GetAxisRaw ("Vertical") == -1 && timer <= 0){
				nextFocus();
				// A 0.3 s repeat delay applies while the stick is held; centring the stick resets
				// it, so the next push acts at once.
				timer = 0.3f;
			}else if(Input.GetAxisRaw ("Vertical") == 1 && timer <= 0){
				prevFocus();
				timer = 0.3f;
			}else if(Input.GetKeyDown(KeyCode.JoystickButton3)){
				foreach(menubutton m in mb){
					if(m.onFocus){
						SendMessage(m.clickOrder);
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
		foreach(menubutton m in mb){
			if(m.onFocus){
				m.nextFocusFunction();
				return;
			}
		}
		// When no button is focused, either direction focuses mb[0].
		mb[0].getFocus();
	}
	
	void prevFocus(){
		foreach(menubutton m in mb){
			if(m.onFocus){
				m.prevFocusFunction();
				return;
			}
		}
		mb[0].getFocus();	
	}
	
	/// <summary>
	/// menubutton.getFocus calls this through SendMessage before focusing itself, so only one
	/// button keeps focus.
	/// </summary>
	public void FocusOff(){
		foreach(menubutton m in mb){
			m.onFocus = false;
		}
	}
	
	void titleClick(){
		state = "end";
		foreach(menubutton m in mb){
			m.GetComponent<Renderer>().enabled = false;
		}
	}
	
	void restartClick(){
		foreach(menubutton m in mb){
			m.GetComponent<Renderer>().enabled = false;
		}
		Application.LoadLevel(stage);
	}
}
