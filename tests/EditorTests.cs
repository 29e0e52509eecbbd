/*
 * Drives the level editor through clicks on its buttons and checks the editor's per-cell arrays,
 * the pieces it shows, a testing run in the race scene, submitting to the saved slots and the
 * mailed layout. The grid has 25 cells, with cell 12 where the selection starts and at the origin;
 * the cells are 1.2 units apart, and one row up is 5 cells lower. Editor searches the live objects
 * each time it is read, so after a scene reload it finds the new editor.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EditorTests : GameTest {
	static LevelEditor Editor { get { return Engine.Objects.First(o => o.name == "LevelEditor").GetComponent<LevelEditor>(); } }

	[Fact]
	public void TheEditorMovesTheSelectionPicksTypesAndPlacesAndRemovesPieces () {
		Load("EditorScene");
		// Right and then up take the selection from cell 12 to 13 and then to 8, which sits at 1.2
		// on both axes.
		Click("right");
		Click("up");
		Assert.Equal(8, Editor.currentSquare);
		Assert.Equal(1.2f, Find("Selection").transform.position.x, 3);
		Assert.Equal(1.2f, Find("Selection").transform.position.y, 3);

		// The vertical wall shown for cell 8 is the child named 9, one above the array index; cell
		// 12's wall is child 13 in the next test.
		Click("wall");
		Assert.Equal(1, Editor.vWalls[8]);
		Assert.True(Find("VerticalWalls").transform.Find("9").GetComponent<MeshRenderer>().enabled);
		// One step of the wall-type picker shows walls_1 and makes the same key write hWalls. A
		// second click on the occupied cell clears it back to 0.
		Click("wallRight");
		Assert.Equal("walls_1", Find("WallType").GetComponent<SpriteRenderer>().sprite.name);
		Click("wall");
		Assert.Equal(1, Editor.hWalls[8]);
		Click("wall");
		Assert.Equal(0, Editor.hWalls[8]);

		// One step of the enemy picker gives code 2, which places a chaseWhite clone whose chase
		// script stays off in the editor. A second click removes it, and the destroyed object then
		// compares equal to null.
		Click("enemyRight");
		Click("enemy");
		Assert.Equal(2, Editor.enemies[8]);
		GameObject enemy = Find("chaseWhite(Clone)");
		Assert.False(enemy.GetComponent<chase>().enabled);
		Click("enemy");
		Assert.Equal(0, Editor.enemies[8]);
		Assert.True(enemy == null);
		Click("thing");
		Assert.Equal(1, Editor.things[8]);

		// Ten steps from code 1 give code 11. Placed on cell 7 and then on cell 8, where it
		// replaces the earlier 1, it leaves cell 7 empty, and on cell 9 it leaves cell 8 empty.
		// One frame later exactly one thing11 clone exists.
		for (int i = 0; i < 10; i++) Click("thingRight");
		Click("left");
		Click("thing");
		Click("right");
		Click("thing");
		Assert.Equal(new int[] { 0, 11 }, Editor.things.Skip(7).Take(2));
		Click("right");
		Click("thing");
		Assert.Equal(new int[] { 0, 0, 11 }, Editor.things.Skip(7).Take(3));
		Run("wait 1");
		Assert.Single(Engine.Objects, o => o.name == "thing11(Clone)");

		// Escape returns to the menu, where the container still exists but is inactive.
		Run("key Escape");
		Assert.Equal("MenuScene", Scene);
		GameObject container = Engine.Objects.Single(o => o.name == "NotDestroyableContainer");
		Assert.False(container.activeSelf);
	}

	[Fact]
	public void TestingPlaysTheGridAndEscapeReturnsToTheEditorWithItsPieces () {
		// A wall at cell 12 and a thing at cell 11, one step left of cell 12, which is why it
		// stands at -1.2 on x in the race.
		Load("EditorScene");
		Click("wall");
		Click("left");
		Click("thing");
		Click("test");
		Run("wait 1");
		Assert.Equal("RaceScene", Scene);
		Assert.True(Control.inTestingMode);
		Assert.True(Find("VerticalWalls").transform.Find("13").GetComponent<BoxCollider2D>().enabled);
		Assert.Equal(new Vector3(-1.2f, 0f, 0f), Find("thing1(Clone)").transform.position);

		// After coming back there is still only one container, the thing is still in things[11],
		// and its clone is parented to the container again.
		Run("key Escape", "wait 1");
		Assert.Equal("EditorScene", Scene);
		Assert.False(Control.inTestingMode);
		Assert.Single(Engine.Objects, o => o.name == "NotDestroyableContainer");
		Assert.Equal(1, Editor.things[11]);
		Assert.True(Find("thing1(Clone)").transform.parent == Find("NotDestroyableContainer").transform);
	}

	/// <summary>
	/// Each code is followed by a comma, so {1, 0} gives "1,0," with a trailing comma and no
	/// spaces.
	/// </summary>
	static string Layout (int[] codes) { return string.Concat(codes.Select(code => code + ",")); }

	[Fact]
	public void SubmittingSavesTheLevelInTheNextSlotAndMailsItsLayout () {
		// The server's text grows over the whole run, so only what arrives after this point is
		// searched.
		string before = MailServer.Delivered;
		Load("EditorScene");
		Click("wall");
		Click("enemy");
		Click("submit");
		Assert.Equal(1, Control.currentSaved);
		Assert.Equal(1, Control.savedVerticalWallsJag[1][12]);
		Assert.Equal(1, Control.savedEnemyJag[1][12]);
		// The expected mail body is the four layouts, one per line, followed by a final newline.
		string body = string.Join("\n", Layout(Editor.vWalls), Layout(Editor.hWalls), Layout(Editor.enemies), Layout(Editor.things));
		Assert.Contains(body + "\n", MailServer.Delivered.Substring(before.Length));

		// Restart starts the program again inside the same test, so these values have to come back
		// from what was saved.
		Restart();
		Assert.Equal(1, Control.currentSaved);
		Assert.Equal(1, Control.savedVerticalWallsJag[1][12]);
		Assert.Equal(1, Control.savedEnemyJag[1][12]);
	}

	[Fact]
	public void AfterTwentySavedLevelsSubmittingShowsMaxSavedAndKeepsTheSlots () {
		// With 20 slots already used, the count still goes to 21, but slot 21 gets no wall data.
		Control.currentSaved = 20;
		Load("EditorScene");
		Click("wall");
		Click("submit");
		Assert.Equal("Max Saved", Text("Status"));
		Assert.Equal(21, Control.currentSaved);
		Assert.Equal(0, Control.savedVerticalWallsJag[21][12]);
	}
}
