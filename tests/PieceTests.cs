/*
 * Loads small levels into the play scene through Play, whose lines follow the level file format.
 * The tests then tap, hold or drag pieces and wait before checking positions, angles, animator
 * flags and which objects are gone. Piece looks a child up by name and gives null once it is
 * destroyed. Tap clicks a piece's position, shifted vertically by dy. Each Play reloads the scene,
 * so transforms are looked up again after it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The pieces in play (P5, P6): taps, and what reacts to the king or to other pieces.
public class PieceTests : Fixture
{
	static Transform Piece(string parent, string name) { return Parent(parent).FindChild(name); }
	void Tap(Transform t, float dy = 0) { Run("click " + At(t.position.x, t.position.y + dy)); }

	[Fact]
	public void TapsSwitchLeversElevatorsHalberdsRampsAndMoveCarpetsAndCages()
	{
		// LeverBridge parts carry x,y|angle|scale, so the lever sits at (2, 4) and the bridge at
		// (5, 4), turned 90 degrees. Carpet and RopeCage give a start point and an end point.
		Play("[T]LeverBridge|0,0|0|1:2,4|0|1|5,4|90|1", "[E]Elevator|8,4|0|1", "[O]Halberd|-2,4|0|1", "[E]Ramp|10,4|0|1",
			"[T]Carpet|0,0|0|1:-2,2|-1,2", "[T]RopeCage|0,0|0|1:6,2|9,2");
		Transform bridges = Piece("Triggers", "LeverBridge"), carpet = Piece("Triggers", "Carpet").FindChild("Carpet");
		Transform cage = Piece("Triggers", "RopeCage").FindChild("Platform"), lift = Piece("Environment", "Elevator").FindChild("Platform");
		Tap(bridges.FindChild("Lever"));
		Tap(Piece("Environment", "Elevator"));
		Tap(Piece("Obstacles", "Halberd"));
		Tap(Piece("Environment", "Ramp"));
		Tap(carpet);
		Tap(cage);
		// The wait lets every tapped piece finish. The bridge turns from 90 to 0 degrees, the
		// carpet reaches its end point and the cage reaches x 9.
		Run("wait 1.6");
		Assert.True(bridges.FindChild("Lever").GetComponent<Animator>().GetBool("Active"));
		Assert.Equal(0, bridges.FindChild("Bridge").localEulerAngles.z, 1);
		Assert.Equal(4.9f, lift.position.y, 2);
		Assert.Equal(90, Piece("Obstacles", "Halberd").localEulerAngles.z, 1);
		Assert.Equal(36, Piece("Environment", "Ramp").FindChild("Axis").localEulerAngles.z, 1);
		Assert.Equal(new Vector3(-1, 2, 0), carpet.position);
		Assert.Equal(9, cage.position.x, 2);
	}

	[Fact]
	public void TapsPausePlatformsAndPendulumsStopMillsAndCrashKnights()
	{
		Play("[T]SPlatform|0,0|0|1:0,4|3,4", "[O]Pendulum|8,5|0|1", "[O]Mill|-2,3|0|1", "[O]Knight|11,4|0|1");
		Transform platform = Piece("Triggers", "SPlatform").FindChild("SPlatform"), pendulum = Piece("Obstacles", "Pendulum");
		Transform wings = Piece("Obstacles", "Mill").FindChild("Wings"), knight = Piece("Obstacles", "Knight");
		// The moving pieces get going first, so an unchanged position later shows that the tap
		// paused them.
		Run("wait 0.2");
		Tap(platform);
		// Aims 1.5 units below the pendulum's position.
		Tap(pendulum, -1.5f);
		Tap(Piece("Obstacles", "Mill"));
		Tap(knight);
		Vector3 p = platform.position;
		float swing = pendulum.eulerAngles.z, mill = wings.eulerAngles.z;
		Run("wait 1");
		Assert.Equal(p, platform.position);
		Assert.Equal(swing, pendulum.eulerAngles.z);
		Assert.Equal(mill, wings.eulerAngles.z);
		Assert.Equal(0, knight.childCount);
		Assert.NotNull(Find("Helmet"));
		Run("wait 1");
		// After one more second the platform and pendulum move again.
		Assert.NotEqual(p, platform.position);
		Assert.NotEqual(swing, pendulum.eulerAngles.z);
	}

	[Fact]
	public void TapsRingBellsBlowBellowsCutRopesAndPumpWater()
	{
		Play("[O]Bell|-2,4|0|1", "[O]Death|0,4|0|1", "[O]Bellows|3,4|0|1", "[O]Fire|5,4|0|1", "[E]RopeCrate|8,2|0|1",
			"[O]WaterPump|-2,-2|0|1", "[O]Fire|1,-2|0|1");
		Tap(Piece("Obstacles", "Bell"));
		Tap(Piece("Obstacles", "Bellows"));
		Transform rope = Piece("Environment", "RopeCrate");
		Tap(rope.FindChild("RopeCut"));
		Tap(Piece("Obstacles", "WaterPump"));
		Run("wait 1.3");
		// The bell clears Death and swings right, and the cut frees the crate's hinge. Both Fire
		// pieces are gone: one faced the bellows, the other the pump.
		Assert.Null(Piece("Obstacles", "Death"));
		Assert.True(Piece("Obstacles", "Bell").GetComponent<Rigidbody2D>().velocity.x > 0);
		Assert.Null(rope.FindChild("RopeCut"));
		Assert.Null(rope.FindChild("Crate").GetComponent<HingeJoint2D>());
		Assert.DoesNotContain("Fire", Names("Obstacles"));
	}

	[Fact]
	public void DraggingTheSawHandleMovesTheBlade()
	{
		Play("[O]Saw|10,2|0|1");
		Transform handle = Piece("Obstacles", "Saw").FindChild("Handle");
		Run("drag " + At(10, 3.2f) + " " + At(10, 4));
		// Dragging from 1.2 to 2 units above the saw must lift the handle past 1.5 local units and
		// the blade above y 2.5.
		Assert.True(handle.localPosition.y > 1.5f);
		Assert.True(handle.FindChild("Saw").position.y > 2.5f);
		// The same drag, 0.2 further right, must still work on a saw turned to 350 degrees.
		Play("[O]Saw|10,2|350|1");
		handle = Piece("Obstacles", "Saw").FindChild("Handle");
		Run("drag " + At(10.2f, 3.2f) + " " + At(10.2f, 4));
		Assert.True(handle.localPosition.y > 1.5f);
	}

	[Fact]
	public void AFanHeldOnTheKingPushesHimAlongItsDirection()
	{
		Play("[O]Fan|2,0.7|0|1");
		Run("wait 1");
		// The baseline is how far the king gets in one second with the fan left alone.
		float unpushed = King.position.x;
		Play("[O]Fan|2,0.7|0|1");
		Run("mouse " + At(2, 0.7f), "down", "wait 1", "up");
		Assert.True(King.position.x > unpushed + 0.2f);
		Play("[O]Fan|1,0.7|90|1");
		Run("mouse " + At(1, 0.7f), "down", "wait 0.3", "up");
		// Turned 90 degrees, the fan pushes up, so holding it for 0.3 seconds gives an upward
		// speed above 1.
		Assert.True(King.GetComponent<Rigidbody2D>().velocity.y > 1);
	}

	static Transform King { get { return Find("Player").transform; } }

	[Fact]
	public void PassivePiecesReactToTheKingAndToEachOther()
	{
		Play("[T]PlatformHook|0,0|0|1:-2,4|0,3|0,5", "[E]HookCrate|-2,4|0|1", "[O]Tar|2,0.7|0|1", "[O]Tar|40,0.7|0|1", "[E]Stack|5,0.5|0|1",
			"[E]SandBacket|6,4|0|1", "[O]Fire|6,4|0|1", "[E]Swing|8,3|0|1", "[O]Spikes|9,-2|0|1");
		Transform platform = Piece("Triggers", "PlatformHook").FindChild("Platform"), seat = Piece("Environment", "Swing").FindChild("Swing");
		Run("wait 1");
		// The Tar at the start halves the speed factor; 2.5 seconds later the factor is back to 1.
		Assert.Equal(0.5f, King.GetComponent<Player>().SpeedFactor);
		// The hook crate lifts the platform. The SandBacket puts out the Fire at its spot and is
		// removed itself. The seat ends one unit below the swing root, which has no box collider.
		Assert.True(platform.position.y > 3.5f);
		Assert.DoesNotContain("Fire", Names("Obstacles"));
		Assert.Null(Piece("Environment", "SandBacket"));
		Assert.Equal(new Vector3(8, 2, 0), seat.position);
		Assert.Null(Piece("Environment", "Swing").GetComponent<BoxCollider2D>());
		Run("wait 2.5");
		Assert.Equal(1, King.GetComponent<Player>().SpeedFactor);
		Assert.Equal(2.32f, King.GetComponent<Rigidbody2D>().velocity.y, 2);
		// The spikes end at y -1.25, which is 0.75 above where their line put them.
		Assert.Equal(-1.25f, Piece("Obstacles", "Spikes").position.y, 2);
		Play("[E]Ramp02|1,0.7|0|1");
		Run("wait 0.5");
		Assert.Equal(7, King.GetComponent<Rigidbody2D>().velocity.y);
	}

	[Fact]
	public void DecorationsAndLookScriptsFollowTheKingTheViewAndTheBackground()
	{
		Play("[D]Dec_barrel02|4,2|0|1", "[D]Dec_char01|2,0.7|0|1", "[D]Dec_env02|6,3|0|1", "[D]Dec_tree01|7,3|0|1",
			"[D]Dec_torch01|8,3|0|1", "[D]Dec_smoke01|9,3|0|1", "[S]Water_1|10,3|0|1", "[E]RopeCrate|11,3|0|1", "[SP]FinishDoor|14,0.25|0|1");
		Run("wait 3");
		// The tree's sprite and the torch's BackID both read 1, matching the [Back]1 line that
		// Play adds.
		Assert.True(Piece("Decorations", "Dec_barrel02").GetComponent<Animator>().GetBool("Active"));
		Assert.NotNull(Piece("Decorations", "Dec_char01").GetComponent<Rigidbody2D>());
		Assert.NotEqual(0, Piece("Decorations", "Dec_env02").eulerAngles.z);
		Assert.Equal("1", Piece("Decorations", "Dec_tree01").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(1, Piece("Decorations", "Dec_torch01").GetComponent<Animator>().GetInteger("BackID"));
		Assert.Equal("Front", Piece("Decorations", "Dec_smoke01").GetComponent<Renderer>().sortingLayerName);
		Assert.True(Piece("StaticLevel", "Water_1").GetComponent<Renderer>().material.mainTextureOffset.x > 0.2f);
		Assert.Null(Piece("Environment", "RopeCrate").FindChild("ColliderEditor"));
		Assert.Null(Piece("Environment", "RopeCrate").GetComponent<CircleCollider2D>());
		Assert.True(Find("Parallax").transform.position.x < -1);
		Run("wait 2");
		Assert.Same(Find("StopCamera").transform, Camera.main.GetComponent<GameCamera>().target);
	}
}
