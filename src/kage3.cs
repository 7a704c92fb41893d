/*
 * Copies the material of the object named "kiro" and disables its own box collider, so the object
 * is only visual.
 */
using UnityEngine;

public class kage3 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
		GetComponent<Renderer>().material = GameObject.Find("kiro").GetComponent<Renderer>().material;
		gameObject.GetComponent<BoxCollider>().enabled = false;
	}
	

}
