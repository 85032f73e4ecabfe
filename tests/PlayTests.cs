/*
 * Plays levels in the EditorPlay scene, either handed over by the editor's Play button or written
 * by Play. It checks the king's run, his deaths, the finish and the pause. Checks read the static
 * flags on LevelController and the king's Animator bools, with waits between steps. Each reload
 * replaces the scene's objects, so they are found again after it.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Test play, death, finish and pause (P1-P4), through the play scenes.
public class PlayTests : Fixture
{
	static Transform King { get { return Find("Player").transform; } }
	static Animator KingAnimator { get { return King.FindChild("King").GetComponent<Animator>(); } }

	[Fact]
	public void TestPlayRunsTheLevelFromTheStartMarkerAndBackReturnsToTheEditor()
	{
		Start("Editor");
		Press("Brush Floor_1");
		Run("drag " + At(-2, -0.64f) + " " + At(6, -0.64f));
		Press("Arrow");
		Press("SpecialItemBrush FinishDoor");
		Run("click " + At(7, 0.25f));
		Press("Arrow");
		Press("StartPos");
		Run("click " + At(1, 0));
		// Recorded so that the play scene, and the editor after Back, can be checked for the same
		// number of tiles.
		int tiles = Names("StaticLevel").Length;
		Press("Play");
		Assert.Equal("EditorPlay", Application.loadedLevelName);
		Assert.Equal(tiles, Names("StaticLevel").Length);
		Assert.All(Parent("Level").Cast<Transform>().SelectMany(p => p.Cast<Transform>()), t => Assert.Null(t.GetComponent<EditorObject>()));
		// Play starts on the start marker set in the editor, at x 1.
		Assert.Equal(1, King.position.x, 1);
		float camera = Camera.main.transform.position.x, crowd = Find("Crowd").transform.position.x;
		float bar = Find("Bar").GetComponent<GUITexture>().pixelInset.width;
		Run("wait 2");
		Assert.InRange(King.position.x, 4.5f, 5.5f);
		Assert.True(King.GetComponent<Player>().Speed > 2.1f);
		Assert.True(Camera.main.transform.position.x > camera + 3);
		Assert.True(Find("Crowd").transform.position.x > crowd + 4);
		// After two seconds the king is near x 5. The distance readout shows his x truncated to an
		// int, and the progress bar has grown by more than 100 pixels.
		Assert.Equal(((int)King.position.x).ToString(), Find("Distance").GetComponent<GUIText>().text);
		Assert.True(Find("Bar").GetComponent<GUITexture>().pixelInset.width > bar + 100);
		Press("Restart");
		Assert.Equal(1, King.position.x, 1);
		Press("Back");
		Assert.Equal("Editor", Application.loadedLevelName);
		Assert.Equal(tiles, Names("StaticLevel").Length);
		Assert.Equal(new Vector3(1, 0, 0), Parent("StartPosition").position);
		// Undoing right after the return leaves the tile count as it was.
		Run("key Z", "key Z", "key Z");
		Assert.Equal(tiles, Names("StaticLevel").Length);
	}

	[Fact]
	public void SawKillsTheKingAndTheSceneReloadsTwoSecondsLater()
	{
		Play("[S]Floor_1|0,-0.64|0|1", "[O]Saw|2,0.7|0|1");
		// The saw kills the king within a second, and he then stays put. About two seconds after
		// the death the scene has reloaded, with a living king near the start.
		Run("wait 1");
		Assert.False(LevelController.KingAlive);
		Assert.True(KingAnimator.GetBool("Death_LostGold"));
		float x = King.position.x;
		Run("wait 1.5");
		Assert.Equal(x, King.position.x);
		Run("wait 0.6");
		Assert.True(LevelController.KingAlive);
		Assert.True(King.position.x < 1);
	}

	/// <summary>
	/// Each case puts one piece on or over the king's path near the start, and names the Animator
	/// bool that its death sets.
	/// </summary>
	[Theory]
	[InlineData("[O]Fire|2,0.7|0|1", "Death_Fire")]
	[InlineData("[S]Water_1|2,0.7|0|1", "Death_Water")]
	[InlineData("[S]Acid_2|2,0.7|0|1", "Death_Water")]
	[InlineData("[O]BearTrap|2,0.5|0|1", "Death_LostGold")]
	[InlineData("[O]Death|2,0.7|0|1", "Death_LostGold")]
	[InlineData("[O]Knight|2,0.7|0|1", "Death_LostGold")]
	[InlineData("[O]Pendulum|0.5,2.2|0|1", "Death_LostGold")]
	[InlineData("[O]Spikes|4,0|0|1", "Death_Fall")]
	[InlineData("[O]Spikes2|2,0.7|0|1", "Death_Fall")]
	public void KillingPiecesKillTheKingWithTheirDeathType(string piece, string flag)
	{
		Play(piece);
		Run("wait 1.9");
		Assert.False(LevelController.KingAlive);
		Assert.True(KingAnimator.GetBool(flag));
	}

	[Fact]
	public void TheCrowdCatchesAHeldKingAndAHardLandingKills()
	{
		Play("[S]Floor_1|3,-3|0|1");
		King.GetComponent<Player>().Speed = 0;
		Run("wait 4");
		Assert.False(LevelController.KingAlive);
		Assert.True(Find("Crowd").GetComponent<Crowd>().Stopped);
		Play("[S]Floor_1|0.5,-3|0|1");
		// Forced down at 8 units per second onto the floor below, he dies of the fall.
		King.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -8);
		Run("wait 0.5");
		Assert.True(KingAnimator.GetBool("Death_Fall"));
	}

	[Fact]
	public void TheFinishDoorEndsPlayAndWinAppears()
	{
		Play("[SP]FinishDoor|3,0.25|0|1");
		Run("wait 1.5");
		// The door ends play with the king still alive. In the next second he walks on and Win
		// appears; after that the parallax layer stops.
		Assert.False(LevelController.IsPlaying);
		Assert.True(LevelController.KingAlive);
		float x = King.position.x;
		Run("wait 1");
		Assert.NotNull(Find("Win(Clone)"));
		Assert.True(King.position.x > x + 1);
		float layer = Find("Parallax").transform.position.x;
		Run("wait 1");
		Assert.Equal(layer, Find("Parallax").transform.position.x);
	}

	[Fact]
	public void ScriptsThatLookForThePlayRigStayQuietInTheEditorAndWithoutADoor()
	{
		TextWriter stderr = System.Console.Error;
		var errors = new StringWriter();
		// Anything written to standard error fails the test. The finally block restores the old
		// writer even if a step throws.
		System.Console.SetError(errors);
		try
		{
			Start("Editor");
			Press("Arrow");
			foreach (string piece in new[] { "ObstacleBrush Tar", "ObstacleBrush Spikes", "SpecialItemBrush FinishDoor" })
			{
				Press(piece);
				Run("click " + At(2, 0));
			}
			Run("wait 0.2");
			Play("[S]Floor_1|0,-0.64|0|1");
			Run("wait 0.2");
		}
		finally { System.Console.SetError(stderr); }
		Assert.Equal(string.Empty, errors.ToString());
	}

	[Fact]
	public void ThePauseButtonStopsAndRestartsTime()
	{
		Play();
		Transform pause = Find("PauseButton").transform;
		Run("click " + At(pause.position.x, pause.position.y));
		// The first tap stops time, and the king stays still through the following wait.
		Assert.Equal(0, Time.timeScale);
		float x = King.position.x;
		Run("wait 1");
		Assert.Equal(x, King.position.x);
		Run("click " + At(pause.position.x, pause.position.y), "wait 0.5");
		Assert.Equal(1, Time.timeScale);
		Assert.True(King.position.x > x + 0.5f);
		Run("click " + At(pause.position.x, pause.position.y));
		// Restart from the pause menu must let time run again, since the king moves afterwards.
		Press("Restart");
		Run("wait 0.5");
		Assert.True(King.position.x > 0.5f);
		// The restart rebuilt the scene, so the button is looked up again.
		pause = Find("PauseButton").transform;
		Run("click " + At(pause.position.x, pause.position.y));
		Press("Back");
		Assert.Equal(1, Time.timeScale);
	}
}
