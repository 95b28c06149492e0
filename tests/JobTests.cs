/*
 * Drives the game end to end through Play's Run, which feeds text commands (wait, down, up, move,
 * tap) to the program and returns only what was printed since the previous call. Assertions then
 * read that log, the static fields of MainScript, scene objects found by name and values stored
 * through ObscuredPrefs. Each test first loads the scene, whose flag turns the PC score print on
 * or off, and most then wait out the intro before pressing Start, because scoring, ending and
 * block movement only happen during a run. Play's constructor resets those statics and gives each
 * test an empty prefs file, so no test depends on another.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>One test for each thing the game does, then the rules those rest on.</summary>
public class JobTests : Play
{
	/// <summary>
	/// Escape makes the text literal, so "." or "(" in a log line is not read as regex syntax;
	/// matches do not overlap, so Count("aaa", "aa") is 1.
	/// </summary>
	static int Count(string log, string text) => Regex.Matches(log, Regex.Escape(text)).Count;

	[Fact]
	public void RoundSetUp()
	{
		Scene.Load(false);
		string log = Run("wait 0.1");
		Assert.Equal(1, Count(log, "GooglePlay: Connect"));
		Assert.Contains("Score: Last Score: 0", log);
		Assert.False(Main.goodToGo);
		// A press and release of Start at 0.25 s makes goodToGo true without starting a run, since
		// movementOn stays false.
		Run("wait 0.15", "down Start", "up");
		Assert.True(Main.goodToGo);
		Assert.False(MainScript.movementOn);
		Assert.Equal(8f, Find("starter(Clone)").transform.position.y - Camera0.y, 3);
		// The first load writes 1 to each of these three keys in a fresh prefs file.
		Assert.Equal(new[] { 1, 1, 1 }, new[] { "firstTime", "firstTime2", "Volume" }.Select(ObscuredPrefs.GetInt));
		Run("wait 0.3");
		Assert.True(Main.alrighty);
		// The connect call was already made on the first load, so this reload with the connection
		// reset prints no Connect at all.
		GooglePlayConnection.State = GPConnectionState.STATE_DISCONNECTED;
		Scene.Load(false);
		Assert.DoesNotContain("Connect", Run("wait 0.6"));
	}

	/// <summary>
	/// A play count of 8 shows an ad while 0 and 9 do not; Volume 0 and 1 set the listener to 0 and
	/// 1 with the matching icon, while 2 keeps the preset 0.5 and leaves no sprite.
	/// </summary>
	[Theory]
	[InlineData(8, 0, true, 0f, "volume off")]
	[InlineData(0, 1, false, 1f, "volume on")]
	[InlineData(9, 2, false, 0.5f, null)]
	public void RoundSetUpReadsPlaysAndVolume(int plays, int volume, bool ad, float listener, string icon)
	{
		ObscuredPrefs.SetInt("firstTime2", 1);
		ObscuredPrefs.SetInt("TotalPlays", plays);
		ObscuredPrefs.SetInt("Volume", volume);
		AudioListener.volume = 0.5f;
		Scene.Load(false);
		Assert.Equal(ad, Run("wait 0.3").Contains("Advertisement: Show"));
		Assert.Equal(listener, AudioListener.volume);
		Assert.Equal(icon, Main.volumeHolder.sprite?.name);
	}

	[Theory]
	[InlineData("Start", 15, true)]
	[InlineData("Start2", 20, false)]
	public void StartRun(string button, int speed, bool lines)
	{
		Scene.Load(false);
		// A nonzero score proves that starting a run zeroes it.
		MainScript.score = 7;
		string log = Run("wait 0.6", "down " + button);
		Assert.True(MainScript.movementOn);
		Assert.Equal(speed, Main.speed);
		Assert.Contains("PlayOneShot start 1", log);
		Assert.True(Find("Particles").activeSelf);
		Assert.Equal(lines, Find("Lines").activeSelf);
		Assert.Equal(0, MainScript.score);
	}

	[Fact]
	public void Climb()
	{
		Scene.Load(false);
		Run("wait 0.6", "down Start", "wait 1");
		// One second in, newSpeed is about 6.1; two seconds later it sits between 15 and 15.1, and
		// the camera has climbed 23 to 24 units.
		Assert.InRange(Main.newSpeed, 6.05f, 6.15f);
		float y = Camera0.y;
		Run("wait 2");
		Assert.InRange(Main.newSpeed, 15f, 15.1f);
		Assert.InRange(Camera0.y - y, 23f, 24f);
	}

	/// <summary>
	/// Heights are measured from the camera's centre: 1.72 scores 3 and shows x3, 1.70 only 2 and
	/// x2, and -1.46 gives 1 and x1.
	/// </summary>
	[Theory]
	[InlineData(1.72f, 3, "x3")]
	[InlineData(1.70f, 2, "x2")]
	[InlineData(-1.46f, 1, "x1")]
	public void PointsAndMarkersByBand(float height, int gain, string marker)
	{
		Scene.Load(false);
		Run("wait 0.6", "down Start", "wait 1.5");
		int before = MainScript.score;
		Main.startGuy.transform.position = Camera0 + new Vector3(0f, height, 10f);
		string log = Run("move point");
		Assert.Equal(before + gain, MainScript.score);
		Assert.Contains("Score: " + MainScript.score, log);
		Assert.Contains("PlayOneShot point 0.4", log);
		Assert.Equal(new[] { marker }, new[] { "x1", "x2", "x3" }.Where(x => Find(x).activeSelf));
		// The Score label shrinks to 0.06–0.08 on a point and is back at 0.1 a tenth of a second
		// later.
		Assert.InRange(Find("Score").transform.localScale.x, 0.06f, 0.08f);
		Run("wait 0.1");
		Assert.Equal(0.1f, Find("Score").transform.localScale.x, 4);
	}

	/// <summary>
	/// With score 5, the three medals can only come from the stored best of 1000, which is kept;
	/// score 2001 becomes the new best and earns all five.
	/// </summary>
	[Theory]
	[InlineData(true, 1000, 5, 1000, 3)]
	[InlineData(false, 0, 2001, 2001, 5)]
	public void RunEndsWithScore(bool pc, int best, int score, int newBest, int medals)
	{
		ObscuredPrefs.SetInt("HighScore", best);
		Scene.Load(pc);
		Run("wait 0.6", "down Start");
		MainScript.score = score;
		string log = Run("up");
		Assert.Contains("PlayOneShot evil 1", log);
		Assert.False(MainScript.movementOn);
		Assert.NotNull(Find("flash(Clone)"));
		// Ending the run removes the running Score label and shows the High Score panel.
		Assert.Null(Find("Score"));
		Assert.NotNull(Find("High Score"));
		Assert.Equal(newBest, ObscuredPrefs.GetInt("HighScore"));
		log = Run("wait 1.1");
		Assert.Contains("PlayOneShot cheer 0.6", log);
		Assert.Equal(medals, Count(log, "Win"));
		Assert.Equal(medals, new[] { "bronze", "silver", "gold", "platinum", "diamond" }.Count(m => ObscuredPrefs.GetInt(m) == 1));
		Assert.Equal(1, ObscuredPrefs.GetInt("TotalPlays"));
		// Each ended run in both rows makes five IncrementAchievement calls and submits the best,
		// not the run's score.
		Assert.Equal(5, Count(log, "IncrementAchievement"));
		Assert.Contains("SubmitScore leaderboard " + newBest, log);
		Assert.Equal(pc, log.Contains("PC score: " + score));
		GameObject bestText = Find("Best");
		Assert.Equal("High Score: " + newBest, bestText.GetComponent<TextMesh>().text);
		Assert.Equal(score.ToString(), Find("Last").GetComponent<TextMesh>().text);
		Assert.Equal(0.9490196f, bestText.GetComponent<Renderer>().material.color.r);
		Assert.Equal(0.9607843f, RainbowChanger.red);
	}

	[Fact]
	public void RunEndsOnLiftOverNothing()
	{
		Scene.Load(false);
		Run("wait 0.6", "down Start");
		// Dragged off the screen's edge: no collider is under the pointer when it is let go.
		Input.Pointer(new Vector3(Camera.pixelWidth + 10f, 400f, 0f), true);
		// Releasing the pointer with nothing under it ends the run the same way a block does.
		Assert.Contains("PlayOneShot evil 1", Run("up"));
		Assert.False(MainScript.movementOn);
	}

	[Fact]
	public void RunEndsOnBlockWithoutScore()
	{
		Scene.Load(false);
		Run("wait 0.6", "down Start");
		// Putting the block 2 units above the camera under the moved pointer ends the run on the
		// next move.
		Find("Evil").transform.position = Camera0 + new Vector3(0f, 2f, 5f);
		Assert.Contains("PlayOneShot evil 1", Run("move Evil"));
		Assert.False(MainScript.movementOn);
		Assert.False(Main.goodToGo);
		Run("wait 0.05");
		// The flash is at alpha 0.9 after 0.05 s and is gone by 0.35 s.
		Assert.Equal(0.9f, Find("flash(Clone)").GetComponent<Renderer>().material.color.a, 3);
		Run("wait 0.3");
		Assert.Null(Find("flash(Clone)"));
		string log = Run("wait 0.7");
		Assert.Contains("Score: Last Score: 0", log);
		Assert.DoesNotContain("cheer", log);
		// This run ended with zero points, so TotalPlays stays 0 and no cheer plays, where
		// RunEndsWithScore sees 1.
		Assert.Equal(0, ObscuredPrefs.GetInt("TotalPlays"));
	}

	[Fact]
	public void PanelButtons()
	{
		Scene.Load(false);
		Run("wait 0.6", "down Start");
		MainScript.score = 7;
		Run("up", "wait 1.1");
		GooglePlayConnection.State = GPConnectionState.STATE_DISCONNECTED;
		// Submit only plays a sound; Scores connects first when disconnected and then opens the
		// leaderboard.
		Assert.Contains("PlayOneShot start", Run("tap Submit"));
		string log = Run("tap Scores");
		Assert.Contains("Connect", log);
		Assert.Contains("ShowLeaderBoardsUI", log);
		Assert.Contains("ShowAchievementsUI", Run("tap Medals"));
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Run("tap Rate"));
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=", Run("tap More Games"));
		Assert.Contains("OpenURL https://twitter.com/SampleStudio", Run("tap Follow Twitter"));
		Assert.Contains("StartShareIntent Share! | I just scored 7 points", Run("tap Share"));
		Assert.Contains("OpenURL https://twitter.com/intent/tweet?text=I%20just%20scored%207%20points", Run("tap Share Twitter"));
		// Pressing on one button and releasing on another opens nothing, so a tap needs the press
		// and the release on the same button.
		Assert.DoesNotContain("OpenURL", Run("down Rate", "move Share", "up"));
		Run("tap Retry");
		// Retry restarts the round within 0.35 s and shows the last score of 7.
		Assert.Contains("Score: Last Score: 7", Run("wait 0.35"));
	}

	[Fact]
	public void VolumeToggle()
	{
		Scene.Load(false);
		Run("wait 0.6");
		// The first tap mutes before any sound plays; the second tap unmutes and then plays the
		// start sound.
		Assert.DoesNotContain("PlayOneShot", Run("tap Volume"));
		Assert.Equal((0, 0f, "volume off"), (ObscuredPrefs.GetInt("Volume"), AudioListener.volume, Main.volumeHolder.sprite.name));
		Assert.Contains("PlayOneShot start 1", Run("tap Volume"));
		Assert.Equal((1, 1f, "volume on"), (ObscuredPrefs.GetInt("Volume"), AudioListener.volume, Main.volumeHolder.sprite.name));
		// A stored value other than 0 or 1 is left unchanged by a tap, and the listener stays at
		// 1.
		ObscuredPrefs.SetInt("Volume", 2);
		Run("tap Volume");
		Assert.Equal((2, 1f), (ObscuredPrefs.GetInt("Volume"), AudioListener.volume));
	}

	[Fact]
	public void Blocks()
	{
		Scene.Load(false);
		Run("wait 0.6");
		GameObject block = Find("Evil");
		RandomRotate rotate = block.GetComponent<RandomRotate>();
		Transform parent = block.transform.parent;
		Assert.InRange(parent.position.y - Camera0.y, 10f, 19f);
		Assert.Contains(block.transform.position.x, new[] { -4f, -3f, -2f, -1f, 0f, 1f, 2f, 3f });
		Assert.InRange(block.transform.localScale.x, 0.5f, 3f);
		Assert.InRange(rotate.rotate, 12f, 29f);
		Assert.InRange(rotate.speed, 8f, 13f);
		// Sprite names carry a five-character prefix before a number from 1 to 17.
		Assert.InRange(int.Parse(block.GetComponent<SpriteRenderer>().sprite.name.Substring(5)), 1, 17);
		Assert.Equal(RainbowChanger.green, block.GetComponent<Renderer>().material.color.g);
		parent.position = Camera0;
		Run("wait 0.02");
		// A block group that has fallen 9 units below the camera is moved back to between 10 and
		// 19 above it.
		parent.position = Camera0 - new Vector3(0f, 9f, 0f);
		Run("wait 0.02");
		Assert.InRange(parent.position.y - Camera0.y, 10f, 19f);
		Run("down Start");
		float y = parent.position.y;
		Run("wait 0.5");
		// During a run, the group rises at its own speed per second; at speed 10 it climbs 5 units
		// in 0.5 s.
		Assert.Equal(y + rotate.speed * 0.5f, parent.position.y, 2);
	}

	[Theory]
	[InlineData(0f, 0.5f, 1.5f)]
	[InlineData(-3.1f, 3.6f, 3.6f)]
	[InlineData(3.4f, 1.9f, 2.9f)]
	[InlineData(-3.4f, 1.9f, 2.9f)]
	public void Segments(float x, float least, float most)
	{
		Scene.Load(false);
		Run("wait 0.3");
		GameObject starter = Find("starter(Clone)");
		starter.transform.position = new Vector3(x, 5f, -5f);
		Run("wait 0.02");
		// Single also checks that exactly one other Spawner exists after the starter spawns.
		GameObject next = Engine.Objects().Single(go => go.GetComponent<Spawner>() && go != starter);
		Assert.Equal(9f, next.transform.position.y);
		// The next segment is always 4 units higher and on the same side; from x -3.1 it lands
		// exactly at -3.6.
		Assert.InRange(Math.Abs(next.transform.position.x), least, most);
		Assert.True(next.transform.position.x * x >= 0f);
		Camera.main.transform.position = new Vector3(0f, 12.1f, -10f);
		Run("wait 0.02");
		// Unity's bool conversion turns false once the object is destroyed, here after the camera
		// passes 12.1.
		Assert.False(starter);
	}

	[Fact]
	public void FigureFollowsPointer()
	{
		Scene.Load(false);
		Run("wait 0.6", "down Start", "move Start2");
		Assert.Equal((Vector3)MainScript.hit2d.point, Main.startGuy.transform.position);
	}

	[Fact]
	public void RainbowColours()
	{
		Scene.Load(false);
		Run("wait 0.02");
		RainbowChanger rainbow = Camera.main.GetComponent<RainbowChanger>();
		// After one frame the two rainbow counters stand at 2 and 17.
		Assert.Equal((2f, 17f), (rainbow.counter, Find("Rainbow").GetComponent<Rainbow2>().counter));
		Assert.Equal(0.45490196f, Rainbow2.red);
		Assert.Equal(0.99f, Find("Background").GetComponent<Renderer>().material.color.r, 4);
		// A counter of 32 goes to 1 on the next rgbSlide instead of 33, and then steps on to 2.
		rainbow.counter = 32f;
		Camera.main.BroadcastMessage("rgbSlide");
		Assert.Equal((0.9607843f, 1f), (RainbowChanger.red, rainbow.counter));
		Camera.main.BroadcastMessage("rgbSlide");
		Assert.Equal((0.9490196f, 2f), (RainbowChanger.red, rainbow.counter));
	}

	[Fact]
	public void StartButtonBobs()
	{
		Scene.Load(false);
		GameObject start = Find("Start");
		Run("wait 0.1");
		Assert.True(start.transform.position.y > -1f);
		Run("wait 0.9");
		// The Start button reaches -1.5 after one second and is back at -1 after two; stopper
		// freezes it and removes its Animate component.
		Assert.Equal(-1.5f, start.transform.position.y, 4);
		Run("wait 1");
		Assert.Equal(-1f, start.transform.position.y, 4);
		start.SendMessage("stopper");
		Run("wait 0.5");
		Assert.Equal(-1f, start.transform.position.y, 4);
		Assert.Null(start.GetComponent<Animate>());
	}

	[Fact]
	public void BezierPoint()
	{
		// A straight line whose speed in t is far from even.
		var bezier = new LTBezier(Vector3.zero, new Vector3(0.1f, 0f, 0f), new Vector3(0.2f, 0f, 0f), new Vector3(3f, 0f, 0f), 0.015625f);
		Assert.Equal(0f, bezier.point(0f).magnitude, 4);
		Assert.Equal(0f, (bezier.point(1f) - new Vector3(3f, 0f, 0f)).magnitude, 4);
		// With the control points bunched near the start, four equal steps in t still cover
		// distances within 2% of each other, so point follows arc length rather than raw t.
		float[] steps = Enumerable.Range(0, 4).Select(i => (bezier.point((i + 1) / 4f) - bezier.point(i / 4f)).magnitude).ToArray();
		Assert.All(steps, step => Assert.InRange(step, steps[0] * 0.98f, steps[0] * 1.02f));
	}

	[Fact]
	public void Pool()
	{
		Scene.Load(false);
		var prefab = new GameObject("pooled");
		prefab.AddComponent<TextMesh>();
		prefab.AddComponent<Score>().whichOne = 5;
		prefab.transform.localScale = new Vector3(2f, 2f, 2f);
		Engine.Prefab(prefab);
		// A pool of size one makes one inactive copy up front, and retrieve hands back that copy,
		// active and placed.
		var pool = new LTPool(prefab, 1);
		GameObject copy = Find("pooled(Clone)");
		Assert.False(copy.activeSelf);
		Assert.Same(copy, pool.retrieve(new Vector3(1f, 2f, 3f), Quaternion.identity));
		Assert.True(copy.activeSelf);
		Assert.Equal(new Vector3(1f, 2f, 3f), copy.transform.position);
		// Enabling the copy lets its Score component with whichOne 5 write this text.
		Assert.Equal("High Score: 0", copy.GetComponent<TextMesh>().text);
		// Retrieving past the pool's size creates a new object and logs that the pool ran out.
		Assert.NotSame(copy, pool.retrieve(Vector3.zero, Quaternion.identity));
		Assert.Contains("LTPool has run out", Run());
		copy.transform.localScale = Vector3.one;
		copy.transform.parent = Camera.main.transform;
		pool.destroy(copy);
		// destroy deactivates the copy, detaches it, restores the prefab's scale of 2 and hides it
		// in the hierarchy.
		Assert.Equal((false, null, 2f, HideFlags.HideInHierarchy), (copy.activeSelf, copy.transform.parent, copy.transform.localScale.x, copy.hideFlags));
	}
}
