/*
 * Checks the falling-block system by running stage scenes frame by frame through the Game helper.
 * It covers which kinds each stage spawns and how the spawner's 5×5 weight table picks cells and
 * refills. It also covers how each block kind lands, stacks or reacts to the player, and each
 * stage's moving floors and walls. Most tests stop the spawner with Game.Spawner, place blocks
 * with Game.Drop, advance time with Game.Run and then assert on positions, colours, removed
 * objects or the loaded level name. Removed objects are checked with == null rather than
 * Assert.Null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BlockTests
{
	/// <summary>
	/// The player is parked off the grid so that it survives while the live spawner runs for 9.5 s.
	/// Every block found must then be one of the listed kinds for that stage.
	/// </summary>
	[Theory]
	[InlineData(1, "fallBlock")]
	[InlineData(2, "fallBlock blockA blockB")]
	[InlineData(3, "fallBlock blockA blockB")]
	[InlineData(4, "fallBlock blockA blockB blockN")]
	[InlineData(5, "fallBlock blockA blockB blockN")]
	[InlineData(6, "fallBlock blockA blockB")]
	[InlineData(7, "fallBlock blockB blockD blockN")]
	[InlineData(8, "fallBlock blockA blockB blockD blockE")]
	[InlineData(9, "fallBlock blockA blockB blockC blockCsub blockD blockE blockF blockN")]
	[InlineData(10, "fallBlock blockB blockD blockF blockG blockN")]
	public void EachStageDropsItsOwnKindsAboveTheGrid(int stage, string kinds)
	{
		Game.Load("blockS" + stage);
		Game.Park();
		Game.Run(9.5f);
		fallBlock[] blocks = UnityEngine.Object.FindObjectsOfType<fallBlock>();
		Assert.NotEmpty(blocks);
		// These are the x and z centres of the five grid columns, 3 apart. A block off these
		// values is placed between cells.
		float[] cells = { -6, -3, 0, 3, 6 };
		foreach(fallBlock block in blocks)
		{
			Assert.Contains(block.GetType().Name, kinds.Split(' '));
			Assert.Contains(block.transform.position.x, cells);
			Assert.Contains(block.transform.position.z, cells);
		}
	}

	/// <summary>
	/// Overwrites the spawner's weight table, with row i / 5 and column i % 5. With no cell given,
	/// every cell gets the weight; otherwise only (x, y) does and the rest get 0. sum_number is
	/// kept equal to the table's total: weight 100 everywhere gives 2500, and a single cell of 5
	/// gives 5.
	/// </summary>
	static void Weigh(blockControlBase control, int weight, int x = -1, int y = -1)
	{
		for(int i = 0; i < 25; i++)
			control.block_position[i / 5, i % 5] = x < 0 || (i / 5 == x && i % 5 == y) ? weight : 0;
		control.sum_number = x < 0 ? 25 * weight : weight;
	}

	[Fact]
	public void WeightedChoiceLowersTheCellAndRefillsWhenLow()
	{
		// Spawner loads with seed 1, so the cell picked and all the counts below repeat on every
		// run.
		blockControlBase control = Game.Spawner(1);
		Vector2 cell = control.select_block();
		Assert.Equal(8, control.block_position[(int)cell.x, (int)cell.y]);
		Assert.Equal(248, control.sum_number);
		// A total of 5 counts as low: after one spawner frame the table is refilled, leaving [0,0]
		// at 12, [4,4] at 9 and a total of 228.
		Weigh(control, 5, 0, 0);
		control.countTime = 1;
		control.enabled = true;
		Game.Run(0.02f);
		Assert.Equal(12, control.block_position[0, 0]);
		Assert.Equal(9, control.block_position[4, 4]);
		Assert.Equal(228, control.sum_number);
	}

	[Fact]
	public void WavesDropPerCellStage8CapsAndDelaysThemStage10Bursts()
	{
		// Stage 3 with every cell at 100: a single creatBlock call adds a block for each of the 25
		// cells, and the centre cell falls from 100 to 98.
		blockControlBase control = Game.Spawner(3);
		Weigh(control, 100);
		control.creatBlock();
		Assert.Equal(25, control.fbs.Count);
		Assert.Equal(98, control.block_position[2, 2]);
		// A frame later the first block's k object has taken the material of the scene object
		// "ao", and its collider is off.
		Game.Run(0.02f);
		Assert.Same(GameObject.Find("ao").renderer.material, control.fbs[0].k.renderer.material);
		Assert.False(control.fbs[0].k.collider.enabled);
		// On stage 8 the live spawner has dropped nothing by 8.9 s. By 9.1 s it has dropped 15
		// blocks, not the 25 that stage 3 gives.
		Game.Load("blockS8");
		Game.Park();
		control = Game.Find<blockControlBase>("blockControl");
		Weigh(control, 100);
		Game.Run(8.9f);
		Assert.Empty(control.fbs);
		Game.Run(0.2f);
		Assert.Equal(15, control.fbs.Count);
		// On stage 10, k takes the "kiro" material instead. After 25 calls limitTime reads 10, and
		// the 26th call brings the list to 50 blocks.
		control = Game.Spawner(10);
		Weigh(control, 100);
		control.creatBlock();
		Game.Run(0.02f);
		Assert.Same(GameObject.Find("kiro").renderer.material, control.fbs[0].k.renderer.material);
		for(int i = 1; i < 25; i++)
			control.creatBlock();
		Assert.Equal(10, control.limitTime);
		control.creatBlock();
		Assert.Equal(50, control.fbs.Count);
	}

	/// <summary>
	/// Only sum_number is changed from the stage's starting table. The total alone must make the
	/// first new block the given kind, e.g. 242 on stage 4 gives blockN.
	/// </summary>
	[Theory]
	[InlineData(4, 242, "blockN")]
	[InlineData(9, 62, "blockC")]
	[InlineData(10, 222, "blockG")]
	public void TheTotalPicksSomeKinds(int stage, int sum, string kind)
	{
		blockControlBase control = Game.Spawner(stage);
		control.sum_number = sum;
		control.creatBlock();
		Assert.Equal(kind, control.fbs[0].GetType().Name);
	}

	/// <summary>
	/// Puts all the weight on one cell, makes 30 blocks and returns their distinct scales.
	/// Vector3.ToString prints one decimal, so equal scales collapse into one set entry.
	/// </summary>
	static HashSet<string> Shapes(int stage, int x, int y)
	{
		blockControlBase control = Game.Spawner(stage);
		Weigh(control, 1000, x, y);
		for(int i = 0; i < 30; i++)
			control.creatBlock();
		return new HashSet<string>(control.fbs.Select(b => b.transform.localScale.ToString()));
	}

	[Fact]
	public void Stages5And7GrowBlocksByCell()
	{
		// A corner cell on stage 5 only gets the 3×3×3 cube, while its centre cell yields four
		// different sizes. On stage 7 the corner adds a cube twice as tall, and the centre adds
		// cubes doubled along x or along z.
		Assert.Equal(new[] { "(3.0, 3.0, 3.0)" }, Shapes(5, 0, 0));
		Assert.Equal(4, Shapes(5, 2, 2).Count);
		Assert.Equal(new[] { "(3.0, 3.0, 3.0)", "(3.0, 6.0, 3.0)" }, Shapes(7, 0, 0).OrderBy(s => s));
		Assert.Equal(new[] { "(3.0, 3.0, 3.0)", "(3.0, 3.0, 6.0)", "(6.0, 3.0, 3.0)" }, Shapes(7, 2, 2).OrderBy(s => s));
	}

	/// <summary>
	/// With the player on the ground, 40 blocks contain no blockD (stage 6) or blockE (stage 7).
	/// Once the player is parked at height 25 for a frame, 40 more blocks include that kind.
	/// </summary>
	[Theory]
	[InlineData(6, "blockD")]
	[InlineData(7, "blockE")]
	public void TheMixWidensOnceThePlayerClimbs(int stage, string kind)
	{
		blockControlBase control = Game.Spawner(stage);
		for(int i = 0; i < 40; i++)
			control.creatBlock();
		Assert.DoesNotContain(control.fbs, b => b.GetType().Name == kind);
		Game.Park(30, 25);
		Game.Run(0.02f);
		for(int i = 0; i < 40; i++)
			control.creatBlock();
		Assert.Contains(control.fbs, b => b.GetType().Name == kind);
		// With no "floatCube" object in the stage, initializing still works.
		UnityEngine.Object.Destroy(GameObject.Find("floatCube"));
		Game.Run(0.02f);
		control.initialize();
	}

	[Fact]
	public void BlocksFallLandSnapStackAndCrushThePlayer()
	{
		Game.Spawner(1);
		// Drop leaves the spawner stopped, so this block is alone on cell (0,0).
		fallBlock first = Game.Drop<fallBlock>(0, 0);
		Game.Run(0.1f);
		Assert.Equal(-10, first.rigidbody.velocity.y);
		Assert.Same(GameObject.Find("GoalBar").renderer.material, first.k.renderer.material);
		Assert.False(first.k.collider.enabled);
		Game.Run(5);
		// After landing, the 3-high block rests with its centre at 1.5 on the floor at 0. Its
		// rigidbody is removed and its k object destroyed.
		Assert.Equal(1.5f, first.transform.position.y);
		Assert.Null(first.rigidbody);
		Assert.True(first.k == null);
		// A second block on the same cell stacks at 1.5 + 3 = 4.5.
		fallBlock second = Game.Drop<fallBlock>(0, 0);
		Game.Run(5);
		Assert.Equal(4.5f, second.transform.position.y);
		// The centre cell is over the player, which this test never moves, so the block lands on
		// it and the game is over.
		Game.Drop<fallBlock>(2, 2);
		Game.Run(5);
		Assert.Equal("gameover", Application.loadedLevelName);
	}

	// Lands a block of that kind beside the player, then the player touches it.
	static T Touched<T>(int stage) where T : fallBlock, new()
	{
		Game.Spawner(stage);
		T block = Game.Drop<T>(3, 2);
		Game.Run(5.2f);
		Game.Player.position = new Vector3(1.27f, 0.75f, 0);
		return block;
	}

	[Fact]
	public void BlockANearThePlayerTurnsBlueAndShiftRemovesIt()
	{
		Game.Spawner(2);
		blockA block = Game.Drop<blockA>(3, 2);
		Game.Run(5.2f);
		// Blue while the player stands near the landed blockA and cyan once the player is at x -6.
		// With the player back near it, a LeftShift press removes the block.
		Assert.Equal(Color.blue, block.renderer.material.color);
		Game.Player.position = new Vector3(-6, 0.75f, 0);
		Game.Run(0.02f);
		Assert.Equal(Color.cyan, block.renderer.material.color);
		Game.Player.position = new Vector3(0, 0.75f, 0);
		Game.Press(KeyCode.LeftShift);
		Assert.True(block == null);
	}

	/// <summary>
	/// After the touch, the block is still flashing at 2.9 s and is removed by 3.1 s.
	/// </summary>
	[Fact]
	public void BlockBTouchedFlashesAndIsGoneThreeSecondsLater()
	{
		blockB block = Touched<blockB>(1);
		Game.Run(2.9f);
		Assert.NotEqual(Color.white, block.renderer.material.color);
		Game.Run(0.2f);
		Assert.True(block == null);
	}

	[Theory]
	[InlineData(0, 0, 3)]
	[InlineData(2, 2, 8)]
	public void BlockCOnLandingFillsItsNeighbourCells(int x, int y, int count)
	{
		blockControlBase control = Game.Spawner(9);
		Game.Park();
		blockC block = Game.Drop<blockC>(x, y);
		// Drop does not set the block's spawner or cell, so the test sets them here. Landing at
		// corner (0,0) must then fill the 3 neighbouring cells inside the grid, while the centre
		// (2,2) fills all 8.
		block.par = control;
		block.x = x;
		block.y = y;
		Game.Run(5.1f);
		Assert.Equal(count, UnityEngine.Object.FindObjectsOfType<blockCsub>().Length);
	}

	[Fact]
	public void BlockCsubFallsAt40CrushingAFallingBlock()
	{
		blockControlBase control = Game.Spawner(9);
		fallBlock low = Game.Drop<fallBlock>(0, 0);
		Game.Run(1);
		// This second block goes to index 1 of fbs, after the fallBlock dropped a second earlier
		// and still falling.
		control.creatBlock2(0, 0);
		fallBlock sub = control.fbs[1];
		Game.Run(0.1f);
		// The fast block overtakes the slower one in 1.5 s, removes it and rests on the floor at
		// 1.5.
		Assert.Equal(-40, sub.rigidbody.velocity.y);
		Game.Run(1.5f);
		Assert.True(low == null);
		Assert.Equal(1.5f, sub.transform.position.y);
	}

	[Fact]
	public void BlockDPulsesThenFlingsThePlayerAndStays()
	{
		blockD block = Touched<blockD>(9);
		// Steps up to 4 s, one frame at a time, until the touched blockD is removed; the next
		// assert fails if it never is.
		for(int i = 0; i < 200 && block != null; i++)
			Game.Run(0.02f);
		Assert.True(block == null);
		// The player is thrown upward at about 4, checked to one decimal. A "Cube" object is still
		// in the scene.
		Assert.Equal(4, Game.Player.rigidbody.velocity.y, 1);
		Assert.NotNull(GameObject.Find("Cube"));
		// The spent block is landed on, also by stage 9's fast blockCsub.
		Game.Park();
		Game.Find<blockControlBase>("blockControl").creatBlock2(3, 2);
		Game.Run(1.5f);
		Assert.Equal(4.5f, UnityEngine.Object.FindObjectsOfType<blockCsub>()[0].transform.position.y);
	}

	[Fact]
	public void BlockERisesWithThePlayerThenDriftsAndIsRemoved()
	{
		blockE block = Touched<blockE>(1);
		// Waits up to 4 s for the block to start floating. 0.3 s later the block must be above 7
		// and the player above 5.
		for(int i = 0; i < 200 && !block.floatOn; i++)
			Game.Run(0.02f);
		Game.Run(0.3f);
		Assert.True(block.transform.position.y > 7);
		Assert.True(Game.Player.position.y > 5);
		Game.Park();
		Game.Run(4.8f);
		// With the player parked away, the floating block remains 4.8 s longer and is removed by 5
		// s.
		Assert.True(block != null);
		Game.Run(0.2f);
		Assert.True(block == null);
	}

	[Fact]
	public void BlockEDriftsFourWaysAndRemovesWhatItHits()
	{
		blockE block = Touched<blockE>(1);
		// returnPos is called 40 times and must give exactly four distinct drift directions.
		Assert.Equal(4, Enumerable.Range(0, 40).Select(i => block.returnPos()).Distinct().Count());
		Game.Player.position = new Vector3(-6, 0.75f, 0);
		// The player steps aside while a plain block lands on top of the blockE. Once the blockE
		// floats, that block is removed within two frames.
		fallBlock above = Game.Drop<fallBlock>(3, 2);
		Game.Run(5);
		Game.Player.position = new Vector3(1.27f, 0.75f, 0);
		for(int i = 0; i < 200 && !block.floatOn; i++)
			Game.Run(0.02f);
		Game.Run(0.04f);
		Assert.True(above == null);
	}

	[Fact]
	public void BlockFSendsASphereThatCirclesThenLunges()
	{
		Touched<blockF>(1);
		Game.Run(1);
		// One second after the touch, the blockFsub sphere stays between 1.5 and 8 from the
		// player. Within 12 more seconds it reaches the player and the game is over.
		Assert.InRange(Vector3.Distance(GameObject.Find("blockFsub").transform.position, Game.Player.position), 1.5f, 8);
		Game.Run(12);
		Assert.Equal("gameover", Application.loadedLevelName);
	}

	[Fact]
	public void BlockGSendsAProjectileThatRemovesCubesAndKills()
	{
		Touched<blockG>(10);
		Game.Run(0.1f);
		// blockGsub.count is a static counter and reads 2 here. The loop then waits up to 12 s for
		// the projectile to stop.
		Assert.Equal(2, blockGsub.count);
		blockGsub projectile = UnityEngine.Object.FindObjectsOfType<blockGsub>()[0];
		for(int i = 0; i < 600 && !projectile.stop; i++)
			Game.Run(0.02f);
		// A fresh cube at the stopped projectile is removed within two frames. The player moved
		// onto the same spot ends the game.
		GameObject cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
		cube.transform.position = projectile.transform.position;
		Game.Run(0.04f);
		Assert.True(cube == null);
		Game.Player.position = projectile.transform.position;
		Game.Run(0.04f);
		Assert.Equal("gameover", Application.loadedLevelName);
	}

	[Fact]
	public void BlockNCrushesCubesAndStacksOnBlockN()
	{
		Game.Spawner(4);
		fallBlock cube = Game.Drop<fallBlock>(0, 0);
		Game.Run(5.2f);
		blockN first = Game.Drop<blockN>(0, 0);
		// The blockN crushes the landed cube beneath it, turns black and takes that cube's place
		// at 1.5. The next blockN stacks on it at 4.5.
		first.name = "blockN";
		Game.Run(5.2f);
		Assert.True(cube == null);
		Assert.Equal(Color.black, first.renderer.material.color);
		Assert.Equal(1.5f, first.transform.position.y);
		Game.Drop<blockN>(0, 0).name = "blockN";
		Game.Run(5.2f);
		Assert.Equal(4.5f, UnityEngine.Object.FindObjectsOfType<blockN>()[1].transform.position.y);
	}

	[Fact]
	public void Stage9FloorComesAndGoes()
	{
		Game.Load("blockS9");
		Game.Park();
		Collider floor = GameObject.Find("yuka").collider;
		bool[] expected = { true, false, false, true, true, false };
		// The steps add up, after the 0.02 s load frame, to about 8.9, 9.1, 23.9, 24.1, 28.9 and
		// 29.1 s. So the floor is solid until about 9 s, gone until about 24 s, back for about 5
		// s, then gone again.
		float[] steps = { 8.9f, 0.2f, 14.8f, 0.2f, 4.8f, 0.2f };
		for(int i = 0; i < steps.Length; i++)
		{
			Game.Run(steps[i]);
			Assert.Equal(expected[i], floor.enabled);
		}
	}

	[Fact]
	public void Stage8FloorRisesAfter40sAndTheWallWaitsForTheClimb()
	{
		Game.Load("blockS8");
		// limitTime is raised far beyond the test's 46 s of play.
		Game.Find<blockControlBase>("blockControl").limitTime = 1e6f;
		Transform floor = GameObject.Find("yuka").transform;
		Transform wall = GameObject.Find("breakKabe2").transform;
		Vector3 parked = wall.position;
		// The floor stays at -0.5 for the first 40 s. Just after 43 s, a block set 2 above the
		// floor at a corner is removed within three frames.
		Game.Run(39.9f);
		Assert.Equal(-0.5f, floor.position.y);
		Game.Run(3.1f);
		fallBlock block = Game.Drop<fallBlock>(0, 0);
		block.transform.position = new Vector3(-6, floor.position.y + 2, -6);
		Game.Run(0.06f);
		Assert.True(block == null);
		// By 45.5 s the floor has risen to 2.5 and the wall's top is 23.5. The wall stays where it
		// was parked until the player reaches height 40.
		Game.Run(2.5f);
		Assert.Equal(2.5f, floor.position.y);
		Assert.Equal(23.5f, wall.GetComponent<breakkabeS8>().top);
		Assert.Equal(parked, wall.position);
		Game.Park(0, 40);
		Game.Run(0.5f);
		Assert.NotEqual(parked, wall.position);
		Game.Player.position = wall.position;
		Game.Run(0.04f);
		Assert.Equal("gameover", Application.loadedLevelName);
	}

	[Fact]
	public void Stage10WallGoesRoundTheGridEdgeAndKills()
	{
		Game.Load("blockS10");
		Game.Find<blockControlBase>("blockControl").limitTime = 1e6f;
		Game.Park(30, 0.75f);
		Transform wall = GameObject.Find("breakKabe").transform;
		List<Vector3> path = new List<Vector3>();
		// Records 110 frames, 2.2 s, of the wall's path while the player waits at height 30. Every
		// point lies on a square ring 8.49 to 8.9 out in the larger of |x| and |z|, at y 30. The
		// minimum x and z both reach about -8.5, so the wall covers the negative sides of the
		// square.
		for(int i = 0; i < 110; i++)
		{
			Game.Run(0.02f);
			path.Add(wall.position);
		}
		Assert.All(path, p => Assert.InRange(Math.Max(Math.Abs(p.x), Math.Abs(p.z)), 8.49f, 8.9f));
		Assert.All(path, p => Assert.Equal(30, p.y));
		Assert.InRange(path.Min(p => p.x), -8.9f, -8.49f);
		Assert.InRange(path.Min(p => p.z), -8.9f, -8.49f);
		Game.Player.position = wall.position;
		Game.Run(0.04f);
		Assert.Equal("gameover", Application.loadedLevelName);
	}

	[Fact]
	public void Stage6FloatBlocksAppearAboveFloatCubeBobAndKill()
	{
		Game.Spawner(6);
		floatBlock[] blocks = UnityEngine.Object.FindObjectsOfType<floatBlock>();
		Game.Run(0.1f);
		Assert.False(blocks[0].renderer.enabled);
		float start = blocks[0].transform.position.y;
		// The floatBlocks stay hidden until the player reaches height 25. After 1 s the first is
		// visible and solid and has risen more than 1. The second removes a cube put on it, and
		// touching the third ends the game.
		Game.Park(30, 25);
		Game.Run(1);
		Assert.True(blocks[0].renderer.enabled && blocks[0].collider.enabled);
		Assert.True(blocks[0].transform.position.y > start + 1);
		GameObject cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
		cube.transform.position = blocks[1].transform.position;
		Game.Run(0.04f);
		Assert.True(cube == null);
		Game.Player.position = blocks[2].transform.position;
		Game.Run(0.04f);
		Assert.Equal("gameover", Application.loadedLevelName);
	}
}
