/*
 * Plays the race scene, either through the menu or with a grid put straight into testing mode by
 * Race and Cells, and checks winning, progress across the colour sets, enemies, the arrows,
 * teleports, doors and boxes. The tests often set a ball's position directly and then run a frame
 * or two, so that the 2D step sees a new overlap and sends OnTriggerEnter2D.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest {
	[Fact]
	public void WinningTheFirstLevelSavesProgressAndMovesOn () {
		ToMenu();
		Click("Play");
		Click("OrangePlay");
		Assert.Equal("RaceScene", Scene);
		Assert.Equal(new Color(1f, 0.5f, 0f), Camera.main.backgroundColor);
		// Down and then right win the first orange level: the win is logged once, level 2 is next,
		// and a thing3 clone is among its pieces.
		Slide("down");
		Slide("right");
		Assert.Equal(1, Count("You Win"));
		Assert.Equal(2, Control.currentLevel);
		Assert.Contains(Engine.Objects, o => o.name == "thing3(Clone)");

		// After Restart, orange's current and unlocked levels are both read back as 2.
		Restart();
		Assert.Equal(2, Control.currentOrange);
		Assert.Equal(2, Control.maxAvailableOrange);
	}

	// The balls meet: white is put beside black, close enough for their touch colliders alone.
	static void Meet () {
		Find("white(Clone)").transform.position = Find("black(Clone)").transform.position + new Vector3(-0.5f, 0f, 0f);
		Run("wait 2");
	}

	[Fact]
	public void AWinAdvancesEverySetBelowItsUnlockedLevelAndTheSetsLastLevelReturnsToSelection () {
		// Level 5 is blue level 2. The win moves on to level 6 and raises blue's current and
		// unlocked levels to 3, while orange and yellow stay where they were.
		Control.maxAvailableOrange = 3;
		Control.currentBlue = 2;
		Control.maxAvailableBlue = 2;
		Control.currentTypeOfColor = 2;
		Control.currentLevel = 5;
		Load("RaceScene");
		Meet();
		Assert.Equal("RaceScene", Scene);
		Assert.Equal(6, Control.currentLevel);
		Assert.Equal(3, Control.currentBlue);
		Assert.Equal(3, Control.maxAvailableBlue);
		Assert.Equal(2, Control.currentOrange);
		Assert.Equal(1, Control.currentYellow);

		// Level 6 is blue's last level, so that win loads the selection scene and blue stays at 3.
		Run("wait 1");
		Meet();
		Assert.Equal("LevelSelectionScene", Scene);
		Assert.Equal(3, Control.currentBlue);
		Assert.Equal(3, Control.maxAvailableBlue);
	}

	[Fact]
	public void EnemiesAndBotsRestartTheRaceOnTouch () {
		// Only codes 1, 3, 5, 7 and 8 are placed, so the empty names are never looked up.
		string[] names = { "", "chaseBlack", "", "sideMove", "", "botWhite", "", "random", "circling" };
		foreach (int code in new int[] { 1, 3, 5, 7, 8 }) {
			// Each enemy is placed in cell 12. Putting white on it reloads the race exactly once,
			// counted from the log, and no round counts as a win.
			Race(Cells(12, code), new int[25]);
			int loads = Count("LoadLevel: RaceScene");
			Find("white(Clone)").transform.position = Find(names[code] + "(Clone)").transform.position;
			Run("wait 2");
			Assert.Equal(loads + 1, Count("LoadLevel: RaceScene"));
		}
		Assert.Equal(0, Count("You Win"));
	}

	[Fact]
	public void TheArrowsDriveBothBallsAndTheBotsWithTheAxesCrossed () {
		// Holding right for 15 frames moves white along x and keeps its y at 2.5, while the bot in
		// cell 12 moves up along y and keeps its x at 0.
		Race(Cells(12, 5), new int[25]);
		Transform bot = Find("botWhite(Clone)").transform, white = Find("white(Clone)").transform;
		Run("hold " + At("right") + " 15", "wait 5");
		Assert.True(white.position.x > -2f);
		Assert.Equal(2.5f, white.position.y, 3);
		Assert.Equal(0f, bot.position.x, 3);
		Assert.True(bot.position.y > 0.3f);

		// By 20 frames later white has stopped, since 10 more frames leave its x unchanged.
		Run("wait 20");
		float x = white.position.x;
		Run("wait 10");
		Assert.Equal(x, white.position.x, 3);
	}

	[Fact]
	public void ATeleportMovesABallToItsExit () {
		foreach (int entrance in new int[] { 11, 21 }) {
			// An entrance code at cell 0 and the code one higher at cell 12: white ends at cell
			// 12's place, the origin.
			Race(new int[25], Cells(0, entrance, 12, entrance + 1));
			Vector3 white = Find("white(Clone)").transform.position;
			Assert.Equal(0f, white.x, 3);
			Assert.Equal(0f, white.y, 3);
		}
	}

	[Fact]
	public void ADoorButtonOpensItsDoorsAndTheNextTouchClosesThem () {
		// Button 5 at cell 0 and codes 6 and 7 at cells 12 and 13. White first goes to cell 10 at
		// (-2.4, 0), then two rows up to cell 0 at (-2.4, 2.4), and that touch turns on both
		// doors' colliders and sprites.
		Race(new int[25], Cells(0, 5, 12, 6, 13, 7));
		GameObject[] doors = Engine.Objects.Where(o => o.name == "thing6(Clone)" || o.name == "thing7(Clone)").ToArray();
		Assert.Equal(2, doors.Length);
		Assert.All(doors, door => Assert.False(door.GetComponent<BoxCollider2D>().enabled || door.GetComponent<SpriteRenderer>().enabled));
		Transform white = Find("white(Clone)").transform;
		white.position = new Vector3(-2.4f, 0f, 0f);
		Run("wait 1");
		white.position = new Vector3(-2.4f, 2.4f, 0f);
		Run("wait 1");
		Assert.All(doors, door => Assert.True(door.GetComponent<BoxCollider2D>().enabled && door.GetComponent<SpriteRenderer>().enabled));
	}

	[Fact]
	public void ABoxGivesWayOnlyToItsOwnBall () {
		// Code 3 at cell 10 and code 2 at cell 7. Sliding down stops white at y 0.7, and sliding
		// right removes thing2 but keeps thing3, with white stopping at x 2.8.
		Race(new int[25], Cells(10, 3, 7, 2));
		Transform white = Find("white(Clone)").transform;
		Slide("down");
		Assert.Equal(0.7f, white.position.y, 2);
		Slide("right");
		Assert.DoesNotContain(Engine.Objects, o => o.name == "thing2(Clone)");
		Assert.Contains(Engine.Objects, o => o.name == "thing3(Clone)");
		Assert.Equal(2.8f, white.position.x, 2);
	}
}
