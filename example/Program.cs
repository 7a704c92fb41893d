using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The game's start: loads the title, then plays standard input a line at a time. A line is
/// KeyCode names (and Mouse:X,Y) held together for the seconds that end the line, or for one
/// frame; a number alone waits that long. After each line it prints one status line.
/// </summary>
public static class Program
{
	const float frame = 0.02f;

	public static void Main(string[] args)
	{
		if(args.Length > 0)
			UnityEngine.Random.seed = int.Parse(args[0]);
		PlayerPrefs.path = "playerprefs.txt";
		Engine.levelBuilder = level =>
		{
			Console.WriteLine("level: " + level);
			Scenes.Load(level);
		};
		Engine.Load("op");
		string line;
		while(!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
			float seconds = frame;
			bool timed = words.Length > 0 && float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
			string[] keys = timed ? words.Take(words.Length - 1).ToArray() : words;
			foreach(string key in keys)
			{
				KeyCode code;
				if(key.StartsWith("Mouse:"))
				{
					// Mouse:X,Y moves the pointer to pixel (X, Y) from the lower left and holds button 0 with the keys.
					string[] xy = key.Substring(6).Split(',');
					Input.mousePosition = new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0);
					Input.mouseHeld = true;
				}
				else if(Enum.TryParse(key, out code))
					Input.held.Add(code);
				else
					Console.WriteLine("unknown key: " + key);
			}
			for(int i = Math.Max(1, (int)Math.Round(seconds / frame)); i > 0 && !Application.quitRequested; i--)
				Engine.Frame(frame);
			// The keys are let go for a frame, so that the next line presses them anew.
			if(keys.Length > 0 && !Application.quitRequested)
			{
				Input.held.Clear();
				Input.mouseHeld = false;
				Engine.Frame(frame);
			}
			Console.WriteLine(Status());
		}
		if(Application.quitRequested)
			Console.WriteLine("quit");
	}

	static string Status()
	{
		string status = "[" + Application.loadedLevelName + string.Format(CultureInfo.InvariantCulture, " t={0:F2}", Time.time);
		menubutton focused = UnityEngine.Object.FindObjectsOfType<menubutton>().FirstOrDefault(m => m.onFocus && m.renderer.enabled);
		if(focused != null)
			status += " focus=" + focused.clickOrder;
		foreach(string label in Engine.labels.Select(l => Regex.Replace(l, "<[^>]*>", "")).Distinct())
			status += " label=" + label;
		GameObject player = GameObject.Find("player");
		if(player != null)
		{
			status += " player=" + player.transform.position;
			string face = player.GetComponent<Animator>().crossFaded;
			if(face != null)
				status += " face=" + face;
		}
		fallBlock[] blocks = UnityEngine.Object.FindObjectsOfType<fallBlock>();
		if(blocks.Length > 0)
			status += " falling=" + blocks.Count(b => b.down) + " landed=" + blocks.Count(b => !b.down);
		return status + "]";
	}
}
