/*
 * Turns keyboard, gamepad or on-screen stick input into small integer codes for movement, jumping
 * and the camera. The static inputMode string picks the source: "Joy" reads gamepad axes, "Mob"
 * reads joypos components on LeftJoystick and RightJoystick, and any other value reads keys.
 * Movement becomes a cell of a 3x3 grid holding a direction code from 0 to 8, with 0 for none, and
 * arrowAngle turns that code or the raw stick into degrees clockwise from up.
 */
using UnityEngine;

public static class inputKyeControl {
	public static string inputMode = "key";
	/// <summary>
	/// Indexed [row, column], with row 0 for up and column 0 for left; the centre code 0 is idle, 1
	/// is up, and the codes run clockwise to 8 at up-left.
	/// </summary>
	static public int[,] arrowData=new int[3,3]{{8,1,2},
												{7,0,3},
												{6,5,4}};
	/// <summary>
	/// Indexed by direction code, so code 3 (right) gives 90 and code 7 (left) gives 270.
	/// </summary>
	static public int[] arrowAngleData = new int[]{0,1,45,90,135,179,225,270,315};

	//方向キーの状態を判定する
	static public int stickArrow{
		get{
			if(inputMode == "Joy"){
				return stickArrow_Joy();
			}else if(inputMode == "Mob"){
				return stickArrow_Mob();
			}else{
				return stickArrow_Key();
			}
		}
	}
	/// <summary>
	/// Starts in the centre cell and moves one step for each held arrow, so opposite keys cancel
	/// and Up plus Right gives cell [0,2], code 2.
	/// </summary>
	static int stickArrow_Key(){
		int x=1;
		int y=1;
		
		if(Input.GetKey(KeyCode.UpArrow)){
			y--;
		}
		if(Input.GetKey(KeyCode.DownArrow)){
			y++;
		}
		if(Input.GetKey(KeyCode.LeftArrow)){
			x--;
		}
		if(Input.GetKey(KeyCode.RightArrow)){
			x++;
		}
		return arrowData[y,x];
	}
	static int stickArrow_Mob(){

		float x = GameObject.Find("LeftJoystick").GetComponent<joypos>().Horizontal+1;
		float y = GameObject.Find("LeftJoystick").GetComponent<joypos>().Vertical+1;
		
		// Both axes are shifted by 1, so an axis counts only beyond 0.25 from centre, and y is
		// inverted because row 0 is up; Horizontal 0.5 with Vertical 0.1 gives x 2 and y 1, code
		// 3.
		if(x < 0.75){
			x = 0;
		}else if(x > 1.25){
			x = 2;
		}
		
		if(y > 1.25){
			y = 0;
		}else if(y < 0.75){
			y = 2;
		}
		
		// Snaps any leftover fraction to the middle so the casts index only 0, 1 or 2.
		if(x != 0 && x != 2)x=1;
		if(y != 0 && y != 2)y=1;
		
		return arrowData[(int)y,(int)x];
	}
	static int stickArrow_Joy(){
		float x = Input.GetAxis("Horizontal")+1;
		float y = Input.GetAxis("Vertical")+1;
		
		// There is no dead zone here, so any nonzero axis picks column or row 0 or 2.
		if(x < 1){
			x = 0;
		}else if(x > 1){
			x = 2;
		}
		
		if(y > 1){
			y = 0;
		}else if(y < 1){
			y = 2;
		}
		
		return arrowData[(int)y,(int)x];
	}
	
	//方法キーの判定から角度を返す
	static public int arrowAngle{
		get{
			if(inputMode == "Joy"){
				return stickAngle_Joy();
			}else if(inputMode == "Mob"){
				return stickAngle_Mob();
			}else{
				return arrowAngleData[stickArrow];
			}
		}
	}
	/// <summary>
	/// Returns 0 when idle; otherwise Atan2(x, y) measures clockwise from up, and negative results
	/// are lifted into 0..360, so a stick at (-1, 0) gives -90, then 270.
	/// </summary>
	static int stickAngle_Mob () {
		if(stickArrow == 0)return 0;

		float x = GameObject.Find("LeftJoystick").GetComponent<joypos>().Horizontal;
		float y = GameObject.Find("LeftJoystick").GetComponent<joypos>().Vertical;
		
		float r = Mathf.Atan2(x,y)/Mathf.PI*180;
		
		if(r < 0) r = 360+r;
		
		return (int)r;
	}
	/// <summary>
	/// Has no idle check, so with both axes at 0 Atan2 returns 0.
	/// </summary>
	static int stickAngle_Joy () {
		
		float x = Input.GetAxis("Horizontal");
		float y = Input.GetAxis("Vertical");
		
		float r = Mathf.Atan2(x,y)/Mathf.PI*180;
		
		if(r < 0) r = 360+r;
		
		return (int)r;
	}
	
	
	//ボタンが押されているかを調べる
	static public bool jumpButton{
		get{
			if(inputMode == "Joy"){
				return jumpButton_Joy();
			}else if(inputMode == "Mob"){
				// "Mob" never reports a jump here; the on-screen button in jumpButton uses
				// SendMessage with jumpButtonCheck_A instead.
				return false;
			}else{
				return jumpButton_Key();
			}
		}
	}
	static bool jumpButton_Key(){
		if(Input.GetKeyDown(KeyCode.Space)){
			return true;
		}
		return false;
	}
	static bool jumpButton_Joy(){
		return Input.GetKeyDown(KeyCode.JoystickButton3);
	}
	
	/// <summary>
	/// Returns -1, 0 or +1, and any mode other than "Joy" reads the F and R keys; cameraControll
	/// subtracts the value from vRad, so F lowers the camera.
	/// </summary>
	static public int cameraVertical{
		get{
			if(inputMode == "Joy"){
				return cameraVertical_Joy();
			}else{
				return cameraVertical_Key();
			}
		}
	}
	static int cameraVertical_Key(){
		int y = 0;
		
		if(Input.GetKey(KeyCode.F)){
			y++;
		}
		if(Input.GetKey(KeyCode.R)){
			y--;
		}
		return y;
	}
	
	static int cameraVertical_Joy(){
		return 0;
	}
	
	static public int cameraHorizontal{
		get{
			if(inputMode == "Joy"){
				return cameraHorizontal_Joy();
			}else if(inputMode == "Mob"){
				return cameraHorizontal_Mob();
			}else{
				return cameraHorizontal_Key();
			}
		}
	}
	static int cameraHorizontal_Key(){
		int x = 0;
		
		if(Input.GetKey(KeyCode.D)){
			x++;
		}
		if(Input.GetKey(KeyCode.A)){
			x--;
		}
		return x;
	}
	static int cameraHorizontal_Mob(){

		float x = GameObject.Find("RightJoystick").GetComponent<joypos>().Horizontal+1;

		// Dead zone of 0.3, narrower than the zoom's 0.75 below.
		if(x >= 0.7 && x <= 1.3){
			x = 0;
		}else if(x < 0.7){
			x = -1;
		}else if(x > 1.3){
			x = 1;
		}else{
			x = 0;
		}

		return (int)x;
	}
	static int cameraHorizontal_Joy(){
		return 0;
	}
	
	static public int cameraZoom{
		get{
			if(inputMode == "Joy"){
				return cameraZoom_Joy();
			}else if(inputMode == "Mob"){
				return cameraZoom_Mob();
			}else{
				return cameraZoom_Key();
			}
		}
	}
	static int cameraZoom_Key(){
		int z = 0;
		
		if(Input.GetKey(KeyCode.W)){
			z++;
		}
		if(Input.GetKey(KeyCode.S)){
			z--;
		}
		return z;
	}
	/// <summary>
	/// The right stick must pass 0.75 from centre to zoom; cameraControll subtracts the result from
	/// distance, so pushing up moves the camera closer.
	/// </summary>
	static int cameraZoom_Mob(){

		float z = GameObject.Find("RightJoystick").GetComponent<joypos>().Vertical+1;
		
		if(z >= 0.25 && z <= 1.75){
			z = 0;
		}else if(z < 0.25){
			z = -1;
		}else if(z > 1.75){
			z = 1;
		}else{
			z = 0;
		}
		
		return (int)z;
	}
	static int cameraZoom_Joy(){
		return 0;
	}
}
