/*
 * Drives the player and camera in the stage scenes through held keys, axes, on-screen sticks,
 * touches and the mouse. It checks walking and turning, jumps and their animator triggers, camera
 * limits, falling off the grid, stick dead zones and the face animation layer. Keys added to
 * Input.held stay down across frames until the set is cleared, unlike Game.Press, which releases
 * them after one frame. Each test loads its own level, so settings such as input mode start fresh.
 */
using UnityEngine;
using Xunit;
using static UnityEngine.KeyCode;

public class PlayerTests
{
	[Fact]
	public void ArrowsWalkAtMostSpeed3AndTheLabelShowsProgress()
	{
		Game.Load("blockS1");
		playerControl player = Game.Find<playerControl>("player");
		// Label text at the start height reads 1%; at height 23 it reads 51%.
		Assert.Equal("<color=white>ゴールまで1%</color>", Engine.labels[1]);
		Input.held.Add(UpArrow);
		Game.Run(1);
		// Walking with UpArrow for 1 s reaches speed 3, faces about 180° (178 to 184) and passes z
		// -3. The speed falls to 0 within 0.4 s of release.
		Assert.Equal(3, player.speed);
		Assert.InRange(player.transform.eulerAngles.y, 178, 184);
		Assert.True(player.transform.position.z < -3);
		Input.held.Clear();
		Game.Run(0.4f);
		Assert.Equal(0, player.speed);
		Game.Player.position = new Vector3(0, 23, 0);
		Game.Run(0.02f);
		Assert.Equal("<color=white>ゴールまで51%</color>", Engine.labels[1]);
	}

	[Fact]
	public void TurnTakesTheShorterWayAcrossZero()
	{
		Game.Load("blockS1");
		// Starting at 350°, one frame of LeftArrow ends at 3°, crossing 360 rather than turning
		// back the long way.
		Game.Player.eulerAngles = new Vector3(0, 350, 0);
		Input.held.Add(LeftArrow);
		Game.Run(0.02f);
		Assert.Equal(3, Game.Player.eulerAngles.y, 2);
	}

	[Fact]
	public void SpaceJumpsOnceUntilLandedAndTheMotionEnds()
	{
		Game.Load("blockS1");
		Animator animator = Game.Find<Animator>("player");
		Game.Press(Space);
		// The jump trigger fires at once, but the player is still at 0.75 straight after the
		// press. It is above 0.9 after 0.3 s, with the jump sound playing.
		Assert.Equal(new string[] { "jump" }, animator.triggers);
		Assert.Equal(0.75f, Game.Player.position.y, 2);
		Game.Run(0.3f);
		Assert.True(Game.Player.position.y > 0.9f);
		Assert.True(Game.Find<AudioSource>("player").isPlaying);
		// Space in mid-air adds no trigger. After 1.7 s the player has landed, and the next press
		// adds a second.
		Game.Press(Space);
		Game.Run(1.7f);
		Assert.Single(animator.triggers);
		Game.Press(Space);
		Assert.Equal(2, animator.triggers.Count);
	}

	[Fact]
	public void LeavingTheGroundStopsAJumpInMidAir()
	{
		Game.Load("blockS1");
		// Jumping is refused when the player starts the frame off the ground.
		Game.Player.position = new Vector3(0, 10, 0);
		Game.Press(Space);
		Assert.Empty(Game.Find<Animator>("player").triggers);
	}

	[Fact]
	public void CameraFollowsTurnsTiltsAndZoomsWithinLimits()
	{
		Game.Load("blockS1");
		cameraControll camera = Game.Find<cameraControll>("Main Camera");
		Assert.True(camera.GetComponent<AudioSource>().isPlaying);
		Input.held.Add(D);
		Game.Run(0.5f);
		// Half a second of D turns the camera to about 100. R with W pins tilt at 70 and distance
		// at 1, and F with S pins them at -5 and 30.
		Assert.Equal(100, camera.hRad, 1);
		Input.held.UnionWith(new KeyCode[] { R, W });
		Game.Run(1);
		Assert.Equal(70, camera.vRad);
		Assert.Equal(1, camera.distance);
		Input.held.Clear();
		Input.held.UnionWith(new KeyCode[] { F, S });
		Game.Run(2);
		Assert.Equal(-5, camera.vRad);
		Assert.Equal(30, camera.distance);
		// Moving the player keeps the camera's x offset from it, to three decimals.
		Vector3 offset = camera.transform.position - Game.Player.position;
		Game.Player.position = new Vector3(5, 0.75f, 5);
		Game.Run(0.02f);
		Assert.Equal(offset.x, (camera.transform.position - Game.Player.position).x, 3);
		// With music off, a reloaded stage leaves the camera's audio silent.
		opControl.bgm = false;
		Application.LoadLevel("blockS1");
		Game.Run(0.04f);
		Assert.False(Game.Find<AudioSource>("Main Camera").isPlaying);
	}

	[Fact]
	public void FallingOffLoadsGameOverWhoseRestartReturns()
	{
		Game.Load("blockS4");
		// Standing at x 20, off the grid, the player falls and game over loads within 2 s. Its
		// restart button returns to blockS4.
		Game.Player.position = new Vector3(20, 0.75f, 0);
		Game.Run(2);
		Assert.Equal("gameover", Application.loadedLevelName);
		Game.Run(2.6f);
		Game.Keys(DownArrow, DownArrow, Z);
		Assert.Equal("blockS4", Application.loadedLevelName);
	}

	[Fact]
	public void OnScreenSticksAndJumpButtonDriveThePlayer()
	{
		Game.Load("stage");
		// The on-screen sticks are only present after loading on Android. Down, Z on the stage
		// select starts the stage with them.
		Assert.Null(GameObject.Find("LeftJoystick"));
		Application.platform = RuntimePlatform.Android;
		Application.LoadLevel("stage");
		Game.Run(0.04f);
		Game.Keys(DownArrow, Z);
		GameObject.Find("LeftJoystick").SendMessage("VerticalSet", 1f);
		GameObject.Find("RightJoystick").SendMessage("HorizontalSet", 1f);
		Game.Run(0.5f);
		Assert.True(Vector3.Distance(Game.Player.position, new Vector3(0, 0.75f, 0)) > 0.5f);
		Assert.True(Game.Find<cameraControll>("Main Camera").hRad > 90);
		GameObject.Find("LeftJoystick").SendMessage("VerticalSet", 0f);
		// Holding the mouse over the on-screen jump button at (1200, 50), then a touch ending
		// there, must give two jump triggers in all.
		Input.mousePosition = new Vector3(1200, 50, 0);
		Input.mouseHeld = true;
		Game.Run(2.5f);
		Input.mouseHeld = false;
		Input.touches.Add(new Touch { phase = TouchPhase.Ended, position = new Vector2(1200, 50) });
		Game.Run(0.02f);
		Assert.Equal(2, Game.Find<Animator>("player").triggers.Count);
	}

	[Fact]
	public void OnScreenSticksHaveDeadZones()
	{
		Game.Load("blockS1", "Mob");
		joypos left = Game.Find<joypos>("LeftJoystick");
		joypos right = Game.Find<joypos>("RightJoystick");
		// Left stick: 0.2 gives no arrow and 0.3 gives arrow 3. Right stick: -0.29 is ignored and
		// -0.31 turns the camera by -1, while a vertical of 0.7 is ignored and 0.8 zooms by 1.
		left.Horizontal = 0.2f;
		Assert.Equal(0, inputKyeControl.stickArrow);
		left.Horizontal = 0.3f;
		Assert.Equal(3, inputKyeControl.stickArrow);
		right.Horizontal = -0.29f;
		Assert.Equal(0, inputKyeControl.cameraHorizontal);
		right.Horizontal = -0.31f;
		Assert.Equal(-1, inputKyeControl.cameraHorizontal);
		right.Vertical = 0.7f;
		Assert.Equal(0, inputKyeControl.cameraZoom);
		right.Vertical = 0.8f;
		Assert.Equal(1, inputKyeControl.cameraZoom);
	}

	[Fact]
	public void GamepadModeSteersWithTheStickAndJumpsWithButton3()
	{
		Game.Load("op");
		// joyClick on the title switches to gamepad mode. A Horizontal axis of 1 for 0.5 s moves
		// the player to below x -0.3, and button 3 jumps.
		GameObject.Find("opControl").SendMessage("joyClick");
		Application.LoadLevel("blockS1");
		Game.Run(0.04f);
		Input.axes["Horizontal"] = 1;
		Game.Run(0.5f);
		Assert.True(Game.Player.position.x < -0.3f);
		Input.axes.Clear();
		Game.Press(JoystickButton3);
		Assert.Single(Game.Find<Animator>("player").triggers);
	}

	[Fact]
	public void FaceButtonsCrossFadeAndMouseHoldsTheFaceLayer()
	{
		Game.Load("blockS1");
		Animator animator = Game.Find<Animator>("player");
		// Holding the mouse at (10, 680) cross-fades to "angry" and sets face layer 1 to weight 1.
		// One frame after release the weight has dropped to 0.9.
		Input.mousePosition = new Vector3(10, 680, 0);
		Input.mouseHeld = true;
		Game.Run(0.02f);
		Assert.Equal("angry", animator.crossFaded);
		Assert.Equal(1, animator.GetLayerWeight(1));
		Input.mouseHeld = false;
		Game.Run(0.02f);
		Assert.Equal(0.9f, animator.GetLayerWeight(1), 3);
	}
}
