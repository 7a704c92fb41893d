/*
 * The first frame the player is higher than this object, turns on the renderer and collider of
 * each obj, then removes this component so that happens once.
 */
using UnityEngine;

public class floatCubeManager : MonoBehaviour {
	
	public GameObject[] obj;
	
	// Update is called once per frame
	void Update () {
		if(GameObject.Find("player").transform.position.y > transform.position.y){
			foreach(GameObject g in obj){
				g.GetComponent<Renderer>().enabled = true;
				g.GetComponent<Collider>().enabled = true;
			}
			Destroy(this);
		}
	}
}
