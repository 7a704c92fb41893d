/*
 * Runs the stage-clear screen: it slides in the picture named by the static texName from x 1280
 * while fading in, waits for a key or click, then slides the picture out and loads the scene named
 * by stage. A stage of "staff" takes its own exit, driven by the tint.
 */
using UnityEngine;

public class goalControl : MonoBehaviour {
	public string state = "start";
	public static string stage;
	public static string texName;
	public GameObject obj;
	Material mat;
	public GameObject obj2;
	public GameObject obj3;
	Material mat2;
	
	private float timer = 0;

	// Use this for initialization
	void Start () {
		mat = obj.GetComponent<Renderer>().material;
		mat.SetFloat("_Opacity",0f);
		
		
		// goal sets texName and stage before the "clear" scene loads, and the object found here
		// replaces whatever obj2 held.
		obj2 = GameObject.Find(texName);
		obj2.transform.localPosition = new Vector3(0,0,90);
		obj2.GetComponent<Renderer>().enabled = true;
		mat2 = obj3.GetComponent<Renderer>().material;
		mat2.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,0f));
	}
	
	
	
	// Update is called once per frame
	void Update () {
		if("start" == state){
			float opacity = mat.GetFloat("_Opacity");
			mat2.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,opacity/510));
			if(opacity < 255){
				mat.SetFloat("_Opacity",opacity + Time.deltaTime*100);
				// x falls linearly with opacity: 0 gives 1280, 127.5 gives 640 and 255 gives 0.
				obj2.transform.localPosition = new Vector3(-1280/255f * opacity + 1280,0,90);
			}else{
				obj2.transform.localPosition = new Vector3(0,0,90);
				state = "stop";
			}
		}else if(state == "stop"){
			if(Input.anyKeyDown || Input.GetMouseButtonDown(0)){
				state = "end";
			}
			
			mat2.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,0.5f));
		}else if(state == "end" && stage != "staff"){
			if(Input.anyKeyDown || Input.GetMouseButtonDown(0)){
				mat.SetFloat("_Opacity",0);
				mat2.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,0f));
				obj2.GetComponent<Renderer>().enabled = false;
			}
			
			float opacity = mat.GetFloat("_Opacity");
			mat2.SetColor("_TintColor", new Color(0.5f,0.5f,0.5f,opacity/510));
			if(opacity > 0){
				mat.SetFloat("_Opacity",opacity - Time.deltaTime*75);
				obj2.transform.localPosition = new Vector3(-1280/255f * opacity + 1280,0,90);
			}else{
				// The fade-out at 75 per second lasts about 3.4 s before stage is loaded.
				Application.LoadLevel (stage);
			}
		}else if(state == "end" && stage == "staff"){
			// The "staff" exit fades only the tint, from 0.5 at 0.5 per second (about 1 s), moving
			// x from 640 back to 1280, and it ignores input.
			float opacity = mat2.GetColor("_TintColor").a;
			
			if(opacity > 0){
				mat2.SetColor("_TintColor",new Color(0.5f,0.5f,0.5f,opacity - Time.deltaTime/2));
				obj2.transform.localPosition = new Vector3(-1280*opacity + 1280,0,90);
			}else{
				Application.LoadLevel (stage);
			}
		}
	}
}
