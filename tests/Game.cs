using UnityEngine;
using Xunit;

// The engine is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads levels through the example host's Scenes.Load, as the game joins its scripts, and runs
/// frames with keys held.
/// </summary>
public static class Game
{
	public static void Load(string level, string mode = "key", int seed = 1)
	{
		Engine.Reset();
		poseControl.posing = false;
		inputKyeControl.inputMode = mode;
		opControl.bgm = true;
		UnityEngine.Random.seed = seed;
		Engine.levelBuilder = Scenes.Load;
		Engine.Load(level);
		Run(0.02f);
	}

	public static void Run(float seconds)
	{
		for(int i = 0; i < System.Math.Round(seconds / 0.02f); i++)
			Engine.Frame(0.02f);
	}

	// Holds the keys for one frame, then lets them go for one.
	public static void Press(params KeyCode[] keys)
	{
		Input.held.UnionWith(keys);
		Engine.Frame(0.02f);
		Input.held.Clear();
		Engine.Frame(0.02f);
	}

	public static void Keys(params KeyCode[] keys)
	{
		foreach(KeyCode key in keys)
			Press(key);
	}

	public static Transform Player
	{
		get { return GameObject.Find("player").transform; }
	}

	// Keeps the player where it does not fall, out of the blocks' way unless moved.
	public static void Park(float x = 30, float y = 0.75f)
	{
		Player.rigidbody.useGravity = false;
		Player.rigidbody.velocity = Vector3.zero;
		Player.position = new Vector3(x, y, 0);
	}

	// Loads a stage with its spawner stopped, so that a test drops the blocks itself.
	public static blockControlBase Spawner(int stage)
	{
		Load("blockS" + stage);
		blockControlBase control = Find<blockControlBase>("blockControl");
		control.enabled = false;
		return control;
	}

	// Drops a block of one kind above a grid cell, as the stages' spawners do.
	public static T Drop<T>(int x, int y) where T : fallBlock, new()
	{
		blockControlBase control = Find<blockControlBase>("blockControl");
		GameObject cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
		control.setCubePos(cube, x, y);
		cube.AddComponent<Rigidbody>();
		cube.transform.localScale = new Vector3(3, 3, 3);
		cube.GetComponent<BoxCollider>().size = new Vector3(0.99f, 1, 0.99f);
		cube.transform.parent = control.transform;
		control.fbs.Add(cube.AddComponent<T>());
		control.creatkage(x, y);
		return (T)control.fbs[control.fbs.Count - 1];
	}

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
