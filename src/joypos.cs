/*
 * Stores one on-screen stick's axes for inputKyeControl and destroys its object outside "Mob"
 * mode.
 */
using UnityEngine;

public class joypos : MonoBehaviour {

	public float Vertical = 0;
	public float Horizontal = 0;

	void VerticalSet(float v){
		Vertical = v;
	}

	void HorizontalSet(float h){
		Horizontal = h;
	}

	void Start () {
		if(inputKyeControl.inputMode != "Mob"){
			Destroy(gameObject);
		}
	}
}
