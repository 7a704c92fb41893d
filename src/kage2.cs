/*
 * Copies the material of the object named "ao" and disables its own box collider, so the object is
 * only visual.
 */
using UnityEngine;

public class kage2 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
		GetComponent<Renderer>().material = GameObject.Find("ao").GetComponent<Renderer>().material;
		gameObject.GetComponent<BoxCollider>().enabled = false;
	}
	

}
