/*
 * Fades obj's material through a small state machine on its _TintColor alpha. "start" fades from 0
 * to 0.5 at 0.25 per second (2 s), "wait" holds for 3 s, "stop" waits for input, and "end" fades
 * out at 0.5 per second before loading "op". A key or click during a fade jumps straight to its
 * end value.
 */
using UnityEngine;

public class staffControl : MonoBehaviour {
	public GameObject obj;
	public Material mat;
	public string state = "start";
	public float timer;
	public static string stage;
	
	// Use this for initialization
	void Start () {
		// Reading renderer.material gives this renderer its own material instance, so the tint
		// changes only this object.
		mat = obj.renderer.material;
		mat.SetColor("_TintColor",new Color (0.5f,0.5f,0.5f,(0)));
		timer = 3f;
	}
	
	// Update is called once per frame
	void Update () {
		
		if("start" == state)
		{
			
			//白く表示
			
			if(Input.anyKeyDown || Input.GetMouseButtonDown(0))
			{//何かキーが押された
				mat.SetColor("_TintColor",new Color (0.5f,0.5f,0.5f,(0.5f)));
			}
			float start = mat.GetColor("_TintColor").a;
			if(start < 0.5f)
			{
				mat.SetColor("_TintColor",new Color (0.5f,0.5f,0.5f,start+Time.deltaTime*0.25f));
			}else{
				state = "wait";
			}
		}
		else if(state == "wait")
		{
			timer-=Time.deltaTime;
			mat.SetColor("_TintColor",new Color (0.5f,0.5f,0.5f,(0.5f)));
			if(timer < 0)
			{
				state = "stop";
			}
		}
		else if(state == "stop")
		{
			if(Input.anyKeyDown || Input.GetMouseButtonDown(0))
			{//何かキーが押された
				state = "end";
			}
		}
		else if(state == "end")
		{
			//黒く表示
			
			if(Input.anyKeyDown || Input.GetMouseButtonDown(0))
			{//何かキーが押された
				mat.SetColor("_TintColor",new Color (0.5f,0.5f,0.5f,(0f)));
			}
			float end = mat.GetColor("_TintColor").a;
			if(end > 0)
			{
				mat.SetColor("_TintColor",new Color (0.5f,0.5f,0.5f,end-Time.deltaTime*0.5f));
			}else{
				Application.LoadLevel("op");
			}
		}
	}
}
