/*
 * Checks the level selection scene: how far the arrow buttons go in each colour set, choosing a
 * level to start a race, and deleting the saved custom levels only after a prompt.
 * PersistanceControl values are set before Load so that the scene starts from them.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class LevelSelectionTests : GameTest {
	[Fact]
	public void ArrowsStepBetweenOneAndTheLowerOfTotalAndUnlocked () {
		Control.currentOrange = 2;
		Control.maxAvailableOrange = 2;
		Control.maxAvailableBlue = 5;
		Load("LevelSelectionScene");
		// The max label shows 3 while only 2 orange levels are unlocked, and the level label
		// starts at currentOrange.
		Assert.Equal("3", Text("OrangeMax"));
		Assert.Equal("2", Text("OrangeLevel"));

		// Right stops at 2, the unlocked bound. Blue has 5 unlocked but stops at 3, and custom
		// stops at 20 after 21 clicks.
		Click("OrangeRight");
		Assert.Equal("2", Text("OrangeLevel"));
		Click("OrangeLeft");
		Click("OrangeLeft");
		Assert.Equal("1", Text("OrangeLevel"));
		for (int i = 0; i < 3; i++) Click("BlueRight");
		Assert.Equal("3", Text("BlueLevel"));
		for (int i = 0; i < 21; i++) Click("CustomRight");
		Assert.Equal("20", Text("CustomLevel"));
	}

	[Fact]
	public void ChoosingALevelStoresItAndLoadsTheRace () {
		Control.maxAvailableBlue = 3;
		Load("LevelSelectionScene");
		Click("BlueRight");
		Click("BluePlay");
		Assert.Equal("RaceScene", Scene);
		// Blue level 2 is level 5 overall, so blue's levels follow orange's three.
		Assert.Equal(5, Control.currentLevel);
		Assert.Equal(2, Control.currentBlue);
		Assert.Equal(new Color(0f, 0.4f, 1f), Camera.main.backgroundColor);

		Run("key Escape");
		Assert.Equal("LevelSelectionScene", Scene);
		Assert.False(Control.inCustomLevelsMode);
		Click("CustomPlay");
		Assert.Equal("RaceScene", Scene);
		Assert.True(Control.inCustomLevelsMode);
		Assert.Equal(1, Control.currentCustom);
	}

	[Fact]
	public void DeletingSavedLevelsAsksFirstAndYesClearsThem () {
		Control.currentSaved = 2;
		Control.savedVerticalWallsJag[1][3] = 1;
		Control.savedEnemyJag[2][4] = 7;
		Load("LevelSelectionScene");
		// The delete button stays hidden on the first load and is shown after a custom race is
		// left with Escape.
		Assert.False(Find("DeleteSaved").GetComponent<SpriteRenderer>().enabled);
		Click("CustomPlay");
		Run("key Escape");
		Assert.True(Find("DeleteSaved").GetComponent<SpriteRenderer>().enabled);

		Click("DeleteSaved");
		Assert.True(Find("DeletePrompt").GetComponent<MeshRenderer>().enabled);
		// No hides the prompt and turns off Yes's collider, and both slots are kept.
		Click("DeleteNo");
		Assert.False(Find("DeleteYes").GetComponent<BoxCollider>().enabled);
		Assert.False(Find("DeletePrompt").GetComponent<MeshRenderer>().enabled);
		Assert.Equal(2, Control.currentSaved);

		Click("DeleteSaved");
		// Yes zeroes the count and the slots' data, and the zero count is still read back after
		// Restart.
		Click("DeleteYes");
		Assert.False(Find("DeleteNo").GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(0, Control.currentSaved);
		Assert.Equal(0, Control.savedVerticalWallsJag[1][3]);
		Assert.Equal(0, Control.savedEnemyJag[2][4]);
		Restart();
		Assert.Equal(0, Control.currentSaved);
	}
}
