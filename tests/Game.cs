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
	public static void Load(string level, int seed = 1)
	{
		Engine.Reset();
		poseControl.posing = false;
		inputKyeControl.inputMode = "key";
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

	public static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}
}
