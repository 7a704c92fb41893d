/*
 * Checks the menu scenes through key presses, pointer clicks and the stub Input and Application
 * state: title, options, stage select, clear, game over, pause and credits. It asserts on button
 * focus and visibility, stored settings and which level ends up loaded. Game.Keys holds each key
 * for one frame and releases it for one, so each key acts once. Times passed to Game.Run bracket
 * each fade: the level must be unchanged just before a limit and changed just after.
 */
using UnityEngine;
using Xunit;
using static UnityEngine.KeyCode;

public class MenuTests
{
	[Fact]
	public void TitleFocusesFirstThenClicksWithZSpaceOrButton3()
	{
		Game.Load("op");
		// The first arrow press focuses startClick whatever its direction. Up from there moves to
		// a button that Space clicks to request quitting.
		Game.Press(UpArrow);
		Assert.True(Game.Find<menubutton>("startClick").onFocus);
		Game.Press(UpArrow);
		Game.Press(Space);
		Assert.True(Application.quitRequested);
		// Once a joystick name is present, JoystickButton3 also clicks, and the button focused by
		// DownArrow loads the stage select.
		Input.joystickNames = new string[] { "pad" };
		Game.Keys(DownArrow, JoystickButton3);
		Assert.Equal("stage", Application.loadedLevelName);
	}

	[Fact]
	public void OptionsStoreBgmSetScreenAndInputModeThenReturn()
	{
		Game.Load("op");
		// Down, Down, Z opens options: the title buttons hide and the option buttons and BGM label
		// show. The second Down, Down, Z turns music off, stores bgm as 0 and closes the panel.
		Game.Keys(DownArrow, DownArrow, Z);
		Assert.False(Game.Find<menubutton>("startClick").renderer.enabled);
		Assert.True(Game.Find<optionbutton>("joyClick").renderer.enabled);
		Assert.True(GameObject.Find("BGM").renderer.enabled);
		Game.Keys(DownArrow, DownArrow, Z);
		Assert.Equal(0, PlayerPrefs.GetInt("bgm"));
		Assert.True(Game.Find<menubutton>("startClick").renderer.enabled);
		Assert.False(GameObject.Find("BGM").renderer.enabled);
		// bgmOff is selected now: focus skips it both ways.
		Game.Keys(Z, DownArrow, UpArrow);
		Assert.True(Game.Find<optionbutton>("bgmOnClick").onFocus);
		Game.Keys(UpArrow, Z);
		Assert.Equal("Joy", inputKyeControl.inputMode);
		Game.Keys(Z, UpArrow, Z);
		Assert.Equal("key", inputKyeControl.inputMode);
		// Two Ups from the panel's start reach full screen, and Down then turns it off again.
		Game.Keys(Z, UpArrow, UpArrow, Z);
		Assert.True(Screen.fullScreen);
		Game.Keys(Z, DownArrow, Z);
		Assert.False(Screen.fullScreen);
		// Reloading the title reads the stored 0 back and overrides the static flag set to true
		// just before.
		opControl.bgm = true;
		Application.LoadLevel("op");
		Game.Run(0.04f);
		Assert.False(opControl.bgm);
	}

	[Fact]
	public void StageSelectKeepsClearedStagesAndLoadsTheChoice()
	{
		Game.Load("stage");
		// On a fresh save stage2 is not listed. After clearing blockS2 and blockS3, stage3 is
		// listed but stage4 is not.
		Assert.Null(GameObject.Find("stage2"));
		saveload.clearStage("blockS2");
		saveload.clearStage("blockS3");
		Application.platform = RuntimePlatform.Android;
		Application.LoadLevel("stage");
		Game.Run(0.04f);
		Assert.NotNull(GameObject.Find("stage3"));
		Assert.Null(GameObject.Find("stage4"));
		Assert.Null(GameObject.Find("staff"));
		// Loading the select on Android switches the input mode to "Mob".
		Assert.Equal("Mob", inputKyeControl.inputMode);
		Game.Keys(DownArrow, DownArrow, DownArrow, Z);
		Assert.Equal("blockS3", Application.loadedLevelName);
	}

	[Fact]
	public void GoalClearsTheStageAndAKeyGoesOn()
	{
		Game.Load("blockS1");
		// Height 45 in stage 1 reaches the goal, loads "clear" and records blockS2 as cleared.
		Game.Player.position = new Vector3(0, 45, 0);
		Game.Run(0.04f);
		Assert.Equal("clear", Application.loadedLevelName);
		Assert.True(saveload.clearCheck("blockS2"));
		Transform picture = GameObject.Find("clear1").transform;
		// The picture slides in and must be partway across the 1280-wide screen after 1 s and in
		// place at x 0 by 2.7 s.
		Game.Run(1);
		Assert.InRange(picture.localPosition.x, 1, 1279);
		Game.Run(1.7f);
		Assert.Equal(0, picture.localPosition.x);
		// After Z, the fade out takes between 3.3 and 3.5 s before blockS2 loads.
		Game.Press(Z);
		Game.Run(3.3f);
		Assert.Equal("clear", Application.loadedLevelName);
		Game.Run(0.2f);
		Assert.Equal("blockS2", Application.loadedLevelName);
	}

	[Fact]
	public void AfterStage10TheClearFadesByItsTintIntoTheCredits()
	{
		Game.Load("blockS10");
		Game.Player.position = new Vector3(0, 45, 0);
		Game.Run(2.8f);
		Game.Keys(Z, Z);
		Game.Run(0.8f);
		Assert.Equal("clear", Application.loadedLevelName);
		// After stage 10, the clear10 picture is still between 640 and 1280 when the scene fades
		// by its tint into the credits, within 0.3 s more.
		Assert.InRange(GameObject.Find("clear10").transform.localPosition.x, 640, 1280);
		Game.Run(0.3f);
		Assert.Equal("staff", Application.loadedLevelName);
	}

	[Fact]
	public void GameOverFadesInShowsButtonsAndFadesToTitle()
	{
		Game.Load("gameover");
		// The game-over buttons are hidden at first and shown by 2.6 s. The title choice then
		// fades out over 3.3 to 3.5 s before "op" loads.
		Assert.False(Game.Find<menubutton>("titleClick").renderer.enabled);
		Game.Run(2.6f);
		Assert.True(Game.Find<menubutton>("restartClick").renderer.enabled);
		Game.Keys(DownArrow, Z);
		Game.Run(3.3f);
		Assert.Equal("gameover", Application.loadedLevelName);
		Game.Run(0.2f);
		Assert.Equal("op", Application.loadedLevelName);
	}

	[Fact]
	public void KeyDuringAFadeSkipsIt()
	{
		Game.Load("gameover");
		Game.Run(2.6f);
		// A second Z during the fade skips it, so "op" loads at once. Setting goalControl's static
		// stage and texName lets "clear" load directly for the same check.
		Game.Keys(DownArrow, Z, Z);
		Assert.Equal("op", Application.loadedLevelName);
		goalControl.stage = "blockS3";
		goalControl.texName = "clear2";
		Game.Load("clear");
		Game.Run(2.6f);
		Game.Keys(Z, Z);
		Assert.Equal("blockS3", Application.loadedLevelName);
		Game.Load("staff");
		// Z during the credits' fade-in jumps straight to "wait".
		Game.Press(Z);
		Assert.Equal("wait", Game.Find<staffControl>("staff").state);
		Game.Run(3);
		Game.Keys(Z, Z);
		Assert.Equal("op", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsTimeAndItsButtonsResumeRestartOrLeave()
	{
		Game.Load("blockS1");
		Game.Press(P);
		// Pause sets timeScale to 0. Two Downs focus the resume button, whose scale grows past
		// 200, and Z resumes.
		Assert.Equal(0, Time.timeScale);
		Game.Keys(DownArrow, DownArrow);
		Transform resume = GameObject.Find("saikaiClick").transform;
		Assert.True(resume.localScale.x > 200);
		Game.Press(Z);
		Assert.Null(GameObject.Find("poseObj"));
		Assert.Equal(1, Time.timeScale);
		// P pressed twice closes the pause again. P, Down, Z also resumes, and P, Up, Up, Z leaves
		// to the title.
		Game.Keys(P, P);
		Assert.Null(GameObject.Find("poseObj"));
		Assert.False(poseControl.posing);
		Game.Keys(P, DownArrow, Z);
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("poseObj"));
		Game.Keys(P, UpArrow, UpArrow, Z);
		Assert.Equal("op", Application.loadedLevelName);
	}

	[Fact]
	public void CreditsFadeInHoldThenAKeyFadesToTitle()
	{
		Game.Load("staff");
		staffControl staff = Game.Find<staffControl>("staff");
		// The credits fade in to "wait" by 2.1 s and switch to "stop" by 5.1 s. Z then fades out
		// over 0.9 to 1.1 s.
		Game.Run(2.1f);
		Assert.Equal("wait", staff.state);
		Game.Run(3);
		Assert.Equal("stop", staff.state);
		Game.Press(Z);
		Game.Run(0.9f);
		Assert.Equal("staff", Application.loadedLevelName);
		Game.Run(0.2f);
		Assert.Equal("op", Application.loadedLevelName);
	}

	[Fact]
	public void PointerFocusesVisibleButtonsAndClicksOnRelease()
	{
		Game.Load("op");
		// Hovering at y 550 focuses the options button. A click at y 350 focuses nothing there and
		// leaves the input mode unchanged, as the hidden option buttons do not take it. A click at
		// y 600 starts the game.
		Point(640, 550, false);
		Assert.True(Game.Find<menubutton>("optionClick").onFocus);
		Point(640, 350, true);
		Assert.False(Game.Find<menubutton>("optionClick").onFocus);
		Assert.False(Game.Find<optionbutton>("joyClick").onFocus);
		Assert.Equal("key", inputKyeControl.inputMode);
		Point(640, 600, true);
		Assert.Equal("stage", Application.loadedLevelName);
		Game.Load("gameover");
		// On game over a click before the buttons appear does nothing. After 2.6 s a click focuses
		// titleClick and moves the screen to "end".
		Point(640, 600, true);
		Assert.False(Game.Find<menubutton>("titleClick").onFocus);
		Game.Run(2.6f);
		Point(0, 0, false);
		Point(640, 600, true);
		Assert.True(Game.Find<menubutton>("titleClick").onFocus);
		Assert.Equal("end", Game.Find<gameover>("gameover").state);
	}

	// Moves the pointer for a frame, and presses and lets go of mouse button 0 there.
	static void Point(float x, float y, bool click)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.mouseHeld = click;
		Game.Run(0.02f);
		Input.mouseHeld = false;
		Game.Run(0.02f);
	}
}
