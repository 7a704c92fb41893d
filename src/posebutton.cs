using UnityEngine;

/// <summary>
/// Animates a pause-menu button's scale while time is frozen, growing it toward 1.2 times its
/// starting size when focused and shrinking it back otherwise.
/// </summary>
public class posebutton : menubutton {
	// Use this for initialization
	void Start () {
		defSize = transform.localScale;
		focusSize = transform.localScale*1.2f;
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.timeScale == 0){
			// Time.deltaTime is 0 while paused, so each step adds 3% of the current scale per
			// frame.
			float addSpeed = 0.03f;
			Vector3 scaleRatio = transform.localScale;
			if(onFocus){
				if(transform.localScale.x < focusSize.x - addSpeed){
					transform.localScale += scaleRatio*addSpeed;
				}else{
					transform.localScale = focusSize;
				}
			}else{
				if(transform.localScale.x > defSize.x + addSpeed){
					transform.localScale -= scaleRatio*addSpeed;
				}else{
					transform.localScale = defSize;
				}
			}
		}
	}
}
