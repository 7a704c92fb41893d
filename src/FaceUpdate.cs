using UnityEngine;

public class FaceUpdate : MonoBehaviour {

	public AnimationClip[] animations;
	private Animator anim;

	/// When we release the mouse button, the open animation should fade more slowly 
	/// than the close animation. Hence, we add some delay to the overlay weight.
	public float delayWeight;

	private float current = 0;

	void Start (){
		anim = GetComponent<Animator>();
	}

	void OnGUI (){
		foreach (AnimationClip animation in animations){
			if (GUILayout.Button (animation.name)){
				// A zero fade time switches to the clip immediately.
				anim.CrossFade(animation.name,0);
			}
		}
	}

	void Update () {
		if (Input.GetMouseButton(0)){
			current = 1;
		}else{
			// Eases the overlay toward 0 by the delayWeight fraction each frame instead of
			// dropping it at once.
			current = Mathf.Lerp(current,0,delayWeight);
		}
		anim.SetLayerWeight(1,current);
	}
}
