/*
 * Copies the material of "GoalBar" and disables its own box collider, so the object is only
 * visual.
 */
using UnityEngine;

public class kage : MonoBehaviour {
	
	void Start () {
		GetComponent<Renderer>().material = GameObject.Find("GoalBar").GetComponent<Renderer>().material;
		gameObject.GetComponent<BoxCollider>().enabled = false;
	}
}
