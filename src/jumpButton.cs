/*
 * In "Mob" mode, while not paused, draws a lower-right jump button and sends jumpButtonCheck_A to
 * this object when the button is pressed or a touch ends over that corner.
 */
using UnityEngine;

public class jumpButton : MonoBehaviour {

	public Texture2D tex;

	void OnGUI () {
		if(inputKyeControl.inputMode != "Mob"){
			return;
		}
		if(poseControl.posing){
			return;
		}
		var screenWidth = Screen.width;
		var screenHeight = Screen.height;

		// GUI.skin is shared, so these backgrounds also apply to later buttons drawn with it.
		GUI.skin.button.normal.background = tex;
		GUI.skin.button.hover.background = tex;
		GUI.skin.button.active.background = tex;
		if(GUI.Button(new Rect (screenWidth*0.75f,screenHeight*0.825f,screenWidth*0.25f,screenWidth*0.0625f*1.5f),"")){
			SendMessage("jumpButtonCheck_A");
			return;
		}
		for(int i=0;i<Input.touchCount;i++){
			var t = Input.GetTouch(i);
			if(t.phase == TouchPhase.Ended){
				if(inputKyeControl.cameraZoom == 0){
					if(t.position.x > screenWidth*0.75f){
						// Touch positions count from the bottom of the screen and GUI rects from
						// the top, so y below 17.5% of the height is the band where the button is
						// drawn at 82.5%.
						if(t.position.y < screenHeight*0.175f){
							SendMessage("jumpButtonCheck_A");
							return;
						}
					}
				}
			}
		}
	}
}
