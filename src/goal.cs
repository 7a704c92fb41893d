/*
 * On player contact, marks stage as cleared, passes stage and texName to goalControl and loads the
 * "clear" scene.
 */
using UnityEngine;

public class goal : MonoBehaviour {
	public string stage;
	public string texName;

	void OnTriggerEnter(Collider col){
			if(col.gameObject.name == "player"){
				saveload.clearStage(stage);
				goalControl.stage = this.stage;
				goalControl.texName = this.texName;
				Application.LoadLevel("clear");
			}
	}
}
