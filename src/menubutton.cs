/*
 * Drives a menu button that grows to 1.2 times its size while focused and shrinks back otherwise,
 * passes focus to linked buttons and sends its clickOrder method name to parent when clicked.
 * Focus changes go through the parent's FocusOff, so only one button in the set stays focused.
 */
using UnityEngine;

public class menubutton : MonoBehaviour {
	
	public bool onFocus = false;
	public GameObject nextFocus;
	public GameObject prevFocus;
	public GameObject parent;
	public string clickOrder;
	
	public Vector3 defSize;
	public Vector3 focusSize;
	
	// Use this for initialization
	void Start () {
		defSize = transform.localScale;
		focusSize = transform.localScale * 1.2f;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 v = transform.localScale;
		if(onFocus){
			if(transform.localScale.x < focusSize.x - Time.deltaTime){
				// Each frame adds scale times deltaTime, about 1.7% at 60 fps, and snaps to the
				// target once x is within deltaTime of it.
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
	/// <summary>
	/// Runs the same animation, but with a fixed 0.1 step per call instead of frame time.
	/// </summary>
	public void subUpdate(){
		Vector3 v = transform.localScale;
		if(onFocus){
			if(transform.localScale.x < focusSize.x - 0.1f){
				transform.localScale += v * 0.1f;
			}else{
				transform.localScale = focusSize;
			}
		}else{
			if(transform.localScale.x > defSize.x + 0.1f){
				transform.localScale -= v * 0.1f;
			}else{
				transform.localScale = defSize;
			}
		}
	}
	
	public void getFocus(){
		parent.SendMessage("FocusOff");
		onFocus = true;
	}
	
	public virtual void nextFocusFunction(){
		nextFocus.SendMessage("getFocus");
	}
	
	public virtual void prevFocusFunction(){
		prevFocus.SendMessage("getFocus");
	}
	
	void clickFunction(){
		parent.SendMessage(clickOrder);
	}
	
	void OnMouseEnter(){
		// Mouse events do nothing while the renderer is hidden, so hidden buttons cannot be
		// focused or clicked.
		if(GetComponent<Renderer>().enabled){
			getFocus();
		}
	}
	
	void OnMouseExit(){
		if(GetComponent<Renderer>().enabled){
			onFocus = false;
		}
	}
	
	void OnMouseUp(){
		if(GetComponent<Renderer>().enabled){
			clickFunction();
		}
	}
}
