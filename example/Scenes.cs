/*
 * Builds each level's objects when the level builder runs with that level's name: the title menu,
 * stage select, the numbered block stages, game over, clear, pause and staff. Each branch creates
 * GameObjects under the names the scripts look up, attaches the controlling script and fills its
 * fields, using Cube, Wall and Buttons as shared helpers. A name that matches no branch builds
 * nothing. Stage builds the same floor, player, goal, hidden art and control object for every
 * number, then picks the block controller by number and adds extra objects for stages 6, 8 and 10.
 */
using UnityEngine;

/// <summary>
/// Builds, for each level name, the objects that the scripts find by name or take as fields, in
/// place of Unity's scene files. Visible things are Cube primitives; art is a blank placeholder.
/// </summary>
public static class Scenes
{
	public static void Load(string level)
	{
		if(level == "op")
		{
			GameObject control = new GameObject("opControl");
			opControl op = control.AddComponent<opControl>();
			op.top = Buttons<menubutton>(control, "startClick", "optionClick", "syuryoClick");
			op.ob = Buttons<optionbutton>(control, "bgmOnClick", "bgmOffClick", "fullClick", "winClick", "keyClick", "joyClick");
			// Only the renderer is turned off; the BoxCollider stays enabled, so this cube still
			// counts in the pointer and physics checks at the origin.
			Cube("BGM", Vector3.zero).renderer.enabled = false;
		}
		else if(level == "stage")
		{
			GameObject control = new GameObject("stageControl");
			control.AddComponent<stageControl>().mb = Buttons<menubutton>(control, "stage1", "stage2", "stage3", "stage4", "stage5", "stage6", "stage7", "stage8", "stage9", "stage10", "staff");
		}
		else if(level.StartsWith("blockS"))
		{
			// The number follows the six letters of the prefix, so "blockS7" gives Stage(7); a
			// suffix that is not an integer makes int.Parse throw.
			Stage(int.Parse(level.Substring(6)));
		}
		else if(level == "gameover")
		{
			gameover g = new GameObject("gameover").AddComponent<gameover>();
			g.obj = Cube("fade", Vector3.zero);
			g.obj2 = Cube("tint", Vector3.zero);
			g.mb = Buttons<menubutton>(g.gameObject, "titleClick", "restartClick");
			// These buttons start hidden, and Program's status line reports focus only for a
			// button whose renderer is enabled.
			foreach(menubutton m in g.mb)
				m.renderer.enabled = false;
		}
		else if(level == "clear")
		{
			goalControl g = new GameObject("clear").AddComponent<goalControl>();
			g.obj = Cube("fade", Vector3.zero);
			g.obj3 = Cube("tint", Vector3.zero);
			// The cube's name is whatever goalControl's static texName holds at the moment this
			// level is built.
			Cube(goalControl.texName, Vector3.zero).renderer.enabled = false;
		}
		else if(level == "pose")
		{
			GameObject pose = new GameObject("poseObj");
			pose.AddComponent<poseControl>().pb = Buttons<posebutton>(pose, "restartClick", "saikaiClick", "titleClick");
			// Setting the parent keeps each button's world position. It also means that destroying
			// poseObj takes the buttons with it, because Kill walks the transform's children.
			foreach(menubutton m in pose.GetComponent<poseControl>().pb)
				m.transform.parent = pose.transform;
		}
		else if(level == "staff")
		{
			new GameObject("staff").AddComponent<staffControl>().obj = Cube("tint", Vector3.zero);
		}
	}

	static void Stage(int number)
	{
		// With a height of 1 centred at -0.5, the floor's top is at y 0 and it spans 15 units in x
		// and z.
		GameObject yuka = Cube("yuka", new Vector3(0, -0.5f, 0));
		yuka.transform.localScale = new Vector3(15, 1, 15);

		GameObject player = new GameObject("player");
		// The player is 1.5 tall and centred at 0.75, so its bottom starts exactly on the floor's
		// top, where the resting check in Move holds it.
		player.transform.position = new Vector3(0, 0.75f, 0);
		player.transform.localScale = new Vector3(0.5f, 1.5f, 0.5f);
		player.AddComponent<Rigidbody>();
		player.AddComponent<BoxCollider>();
		player.AddComponent<Animator>();
		player.AddComponent<playerControl>().voice = new AudioClip[] { new AudioClip { name = "voice1" }, new AudioClip { name = "voice2" } };
		player.AddComponent<jumpButton>().tex = new Texture2D { name = "jump" };
		FaceUpdate face = player.AddComponent<FaceUpdate>();
		face.animations = new AnimationClip[] { new AnimationClip { name = "smile" }, new AnimationClip { name = "angry" } };
		face.delayWeight = 0.1f;

		new GameObject("Main Camera").AddComponent<AudioSource>().clip = new AudioClip { name = "bgm" };

		// The goal sits at height 45 as a trigger, so reaching it raises OnTriggerEnter rather
		// than a collision.
		goal g = Cube("goal", new Vector3(0, 45, 0)).AddComponent<goal>();
		g.collider.isTrigger = true;
		// Stages 1 to 9 lead to the next one, for example 3 leads to "blockS4"; 10 and any higher
		// number lead to "staff".
		g.stage = number < 10 ? "blockS" + (number + 1) : "staff";
		g.texName = "clear" + number;

		// Art and materials that other scripts copy, kept out of play.
		foreach(string art in new string[] { "GoalBar", "ao", "kiro", "blockEmat" })
			Cube(art, new Vector3(0, -1000, 0)).renderer.enabled = false;
		GameObject.Find("blockEmat").GetComponent<BoxCollider>().material = new PhysicMaterial { name = "bound" };

		GameObject control = new GameObject("blockControl");
		switch(number)
		{
			case 1: control.AddComponent<blockControlS1>(); break;
			case 2: control.AddComponent<blockControlS2>(); break;
			case 3: control.AddComponent<blockControlS3>(); break;
			case 4: control.AddComponent<blockControlS4>(); break;
			case 5: control.AddComponent<blockControlS5>(); break;
			case 6: control.AddComponent<blockControlS6>(); break;
			case 7: control.AddComponent<blockControlS7>(); break;
			case 8: control.AddComponent<blockControlS8>(); break;
			case 9: control.AddComponent<blockControlS9>(); break;
			// The default branch covers 10 and also any number not listed, such as 0 or 11.
			default: control.AddComponent<blockControlS10>(); break;
		}

		new GameObject("pose").AddComponent<poseMode>().tex = new Texture2D { name = "pose" };
		new GameObject("LeftJoystick").AddComponent<joypos>();
		new GameObject("RightJoystick").AddComponent<joypos>();

		if(number == 6)
		{
			GameObject manager = new GameObject("floatCube");
			manager.transform.position = new Vector3(0, 20, 0);
			floatCubeManager fcm = manager.AddComponent<floatCubeManager>();
			fcm.obj = new GameObject[4];
			for(int i = 0; i < 4; i++)
			{
				// For i = 0..3 this gives (-3,10,-3), (3,13.33,-3), (-3,16.67,3) and (3,20,3); the
				// integer division i / 2 picks the z row.
				fcm.obj[i] = Cube("float", new Vector3(i % 2 * 6 - 3, 10 + i * 10 / 3f, i / 2 * 6 - 3));
				fcm.obj[i].transform.localScale = new Vector3(3, 3, 3);
				// Without gravity, Move leaves the block in place unless its velocity is changed,
				// and as a trigger it only reports entries.
				fcm.obj[i].AddComponent<Rigidbody>().useGravity = false;
				fcm.obj[i].collider.isTrigger = true;
				// The biases are 0, 0.25, 0.5 and 0.75, one for each block.
				fcm.obj[i].AddComponent<floatBlock>().bias = i * 0.25f;
			}
		}
		else if(number == 8)
		{
			yuka.AddComponent<yukaS8>();
			Wall("breakKabe2").AddComponent<breakkabeS8>();
		}
		else if(number == 10)
		{
			// Within the climb: blocks fall from 50 and the goal is at 45.
			Wall("breakKabe").AddComponent<breakKabe>().top = 30;
		}
	}

	/// <summary>
	/// The gravity-free Rigidbody makes the wall a moving collider, which the physics step needs
	/// before it reports the wall's contacts with static colliders. With zero velocity, the wall
	/// stays at the origin.
	/// </summary>
	static GameObject Wall(string name)
	{
		GameObject wall = Cube(name, Vector3.zero);
		wall.transform.localScale = new Vector3(3, 3, 3);
		wall.collider.isTrigger = true;
		wall.AddComponent<Rigidbody>().useGravity = false;
		return wall;
	}

	static GameObject Cube(string name, Vector3 position)
	{
		// CreatePrimitive adds a Renderer and a BoxCollider, and the generic name it gives is
		// replaced below.
		GameObject cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
		cube.name = name;
		cube.transform.position = position;
		return cube;
	}

	// Buttons on screen in pixel units, where the pointer finds them: a column at x 640 from y 600 down, 50 apart,
	// named by their clickOrder, focus linked in a ring in the order given.
	static T[] Buttons<T>(GameObject parent, params string[] orders) where T : menubutton, new()
	{
		T[] buttons = new T[orders.Length];
		for(int i = 0; i < orders.Length; i++)
		{
			// Each box is 200 by 40, so the first button covers x 540 to 740 and y 580 to 620.
			GameObject cube = Cube(orders[i], new Vector3(640, 600 - 50 * i, 0));
			cube.transform.localScale = new Vector3(200, 40, 1);
			buttons[i] = cube.AddComponent<T>();
			buttons[i].parent = parent;
			buttons[i].clickOrder = orders[i];
		}
		for(int i = 0; i < orders.Length; i++)
		{
			// With three buttons, the last one's next is index 0 and the first one's previous is
			// (0+3-1)%3 = 2. When there are no orders, neither loop runs, so the modulo by zero is
			// never reached.
			buttons[i].nextFocus = buttons[(i + 1) % orders.Length].gameObject;
			buttons[i].prevFocus = buttons[(i + orders.Length - 1) % orders.Length].gameObject;
		}
		return buttons;
	}
}
