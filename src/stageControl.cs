/*
 * Runs the stage-select menu. Start switches input to "Mob" on Android and destroys each stageN
 * object for N from 2 to 10 whose blockSN key is not saved as cleared, and the "staff" object
 * unless "staff" is saved. Update moves focus and sends the focused button's clickOrder by
 * SendMessage, naming a loader such as those at the end.
 */
using UnityEngine;

public class stageControl : MonoBehaviour {
	public menubutton[] mb = new menubutton[5];
	float timer;


	void Start () {
		if(Application.platform == RuntimePlatform.Android){
			// inputMode is static, so this choice lasts across later scene loads.
			inputKyeControl.inputMode = "Mob";
		}
		// Stage 1 is never removed; with only blockS1 and blockS2 saved, stage3 to stage10 are
		// destroyed.
		for(int i = 2;i <= 10;i++){
			if(! saveload.clearCheck("blockS"+i)){
				Destroy(GameObject.Find("stage"+i));
			}
		}
		if(! saveload.clearCheck ("staff")){
			Destroy(GameObject.Find("staff"));
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.RightArrow)){
			nextFocus();
		}else if(Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.LeftArrow)){
			prevFocus();
		}else if (Input.GetKeyDown(KeyCode.Z) || Input.GetKeyDown(KeyCode.Space)){
			foreach(menubutton i in mb){
				if(i.onFocus){
					SendMessage(i.clickOrder);
				}
			}
		}


		if(Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.UpArrow)){
			return;
		}

		// Unlike the pause menu's latch, a held stick repeats a focus step every 0.3 s, and
		// centring the axis resets timer so the next push acts at once.
		if(Input.GetJoystickNames().Length != 0){
			if(Input.GetAxisRaw("Vertical") == -1 && timer <= 0){
				nextFocus();
				timer = 0.3f;
			}else if (Input.GetAxisRaw("Vertical") == 1 && timer <= 0){
				prevFocus();
				timer = 0.3f;
			}else if(Input.GetKeyDown(KeyCode.JoystickButton3)){
				foreach(menubutton i in mb){
					if(i.onFocus){
						SendMessage(i.clickOrder);
					}
				}
			}

			if(Input.GetAxisRaw("Vertical") == 0){
				timer = 0;
			}else{
				timer-=Time.deltaTime;
			}
		}
	}

	/// <summary>
	/// Hands the step to the focused button; when none has focus, mb[0] takes it.
	/// </summary>
	void nextFocus(){
		foreach(menubutton i in mb){
			if(i.onFocus){
				i.nextFocusFunction();
				return;
			}
		}

		mb[0].getFocus();
		
		return;
	}
	
	void prevFocus(){
		foreach(menubutton i in mb){
			if(i.onFocus){
				i.prevFocusFunction();
				return;
			}
		}

		mb[0].getFocus();
		
		return;
	}
	public void FocusOff(){
		foreach (menubutton i in mb) {
			i.onFocus = false;
		}
	}

	/// <summary>
	/// Each loader opens the scene whose name matches the save key that stageControl and saveload
	/// use for that stage.
	/// </summary>
	void stage1(){
		Application.LoadLevel ("blockS1");
	}
	void stage2(){
		Application.LoadLevel ("blockS2");
	}
	void stage3(){
		Application.LoadLevel ("blockS3");
	}
	void stage4(){
		Application.LoadLevel ("blockS4");
	}
	void stage5(){
		Application.LoadLevel ("blockS5");
	}
	void stage6(){
		Application.LoadLevel ("blockS6");
	}
	void stage7(){
		Application.LoadLevel ("blockS7");
	}
	void stage8(){
		Application.LoadLevel ("blockS8");
	}
	void stage9(){
		Application.LoadLevel ("blockS9");
	}
	void stage10(){
		Application.LoadLevel ("blockS10");
	}

	void staff(){
		Application.LoadLevel("staff");
	}
}
