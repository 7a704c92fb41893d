/*
 * Drives an option button that stays enlarged while selected and, when focus moves, passes over a
 * selected neighbour.
 */
using UnityEngine;

public class optionbutton : menubutton {

	public bool selected = false;
	
	// Use this for initialization
	void Start () {
		defSize = transform.localScale;
		focusSize = transform.localScale * 1.2f;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 v = transform.localScale;
		if(selected){
			if(transform.localScale.x < focusSize.x - Time.deltaTime){
				transform.localScale += v * Time.deltaTime;
			}else{
				transform.localScale = focusSize;
			}
			// Returning early keeps a selected button at focus size whether or not it has focus.
			return;
		}
		
		if(onFocus){
			if(transform.localScale.x < focusSize.x - Time.deltaTime){
				transform.localScale += v * Time.deltaTime;
			}else{
				transform.localScale = focusSize;
			}
		}else{
			if(transform.localScale.x > defSize.x + Time.deltaTime){
				transform.localScale -= v * Time.deltaTime;
			}else{
				transform.localScale = defSize;
			}
		}
	}
	
	public override void nextFocusFunction(){
		// If the neighbour is selected, its own nextFocusFunction runs, so focus lands one step
		// further, on the selected button's nextFocus. Both neighbours need an optionbutton
		// component.
		if(nextFocus.GetComponent<optionbutton>().selected){
			nextFocus.GetComponent<optionbutton>().SendMessage("nextFocusFunction");		
		}else{
			base.nextFocusFunction();
		}
	}
	
	public override void prevFocusFunction(){
		if(prevFocus.GetComponent<optionbutton>().selected){
			prevFocus.GetComponent<optionbutton>().SendMessage("prevFocusFunction");		
		}else{
			base.prevFocusFunction();
		}
	}
}
