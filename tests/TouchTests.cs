/*
 * Checks touch and mouse input: one- and two-finger camera moves in the level selection scene,
 * dragging the menu's icon tray, pulling an icon out of it, tapping a lesson, and the touch
 * messages sent to a GUITexture's object. Commands give screen pixels, one x and y pair per
 * finger.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TouchTests : GameTest {
	[Fact]
	public void OneFingerPansAndTwoFingersPanTurnAndZoomTheCamera () {
		Load("LevelSelectionScene");
		Camera camera = Camera.main;
		// One finger from x 240 to 160 pans the camera 1 unit along x.
		Run("touch 240 400", "touch 160 400", "wait 2");
		Assert.Equal(1f, camera.transform.position.x, 3);
		// Spreading two fingers from 80 to 160 pixels apart leaves the orthographic size at 2.5.
		Run("touch 200 400 280 400", "touch 160 400 320 400", "wait 2");
		Assert.Equal(2.5f, camera.orthographicSize, 3);
		// Turning the finger pair from horizontal to vertical rotates the camera so that its right
		// axis points down, and its x position stays at 1.
		Run("touch 200 400 280 400", "touch 240 360 240 440", "wait 2");
		Vector3 right = camera.transform.rotation * new Vector3(1f, 0f, 0f);
		Assert.Equal(-1f, right.y, 3);
		Assert.Equal(1f, camera.transform.position.x, 3);
	}

	[Fact]
	public void DraggingTheTrayMovesItAndReleasingEndsTheDrag () {
		ToMenu();
		Transform tray = Find("IconTray").transform;
		// Dragging from y 80 to 120 leaves the tray at -3.5. A later click does not move it,
		// because the release ended the drag.
		Run("down 312 80", "move 312 120", "up");
		Assert.Equal(-3.5f, tray.position.y, 3);
		Run("click 312 200");
		Assert.Equal(-3.5f, tray.position.y, 3);
	}

	[Fact]
	public void APressedIconLeavesTheTrayWithACloneInItsSlotAndIsDroppedOnRelease () {
		ToMenu();
		GameObject icon = Find("Lesson2");
		Transform tray = Find("IconTray").transform;
		// Pressing Lesson2 takes it out of the tray, gives it sortingOrder 1000, and puts a clone
		// in the tray at its place.
		Run("down " + At("Lesson2"));
		Assert.Null(icon.transform.parent);
		Assert.Equal(1000, icon.GetComponent<SpriteRenderer>().sortingOrder);
		GameObject clone = Find("Lesson2(Clone)");
		Assert.Same(tray, clone.transform.parent);
		Assert.Equal(icon.transform.position, clone.transform.position);
		// On release the icon logs its name and is destroyed while the menu stays, and later moves
		// leave the tray where it was dropped.
		Run("move 240 200", "up", "wait 2");
		Assert.Equal("MenuScene", Scene);
		Assert.Contains("An icon Lesson2", log.ToString());
		Assert.True(icon == null);
		Assert.Same(tray, clone.transform.parent);
		Vector3 dropped = tray.position;
		Run("move 240 120", "wait 2");
		Assert.Equal(dropped, tray.position);
	}

	[Fact]
	public void ATrayTapLoadsItsLessonUnlessLockedOrDraggedAway () {
		// With levelsLocked[2] set, tapping Lesson3 does nothing, Lesson1 dragged away does
		// nothing, and a tap on Lesson2 loads level 2.
		Control.levelsLocked[2] = 1;
		ToMenu();
		Click("Lesson3");
		Assert.Equal("MenuScene", Scene);
		Run("down " + At("Lesson1"), "move 256 80", "up");
		Assert.Equal("MenuScene", Scene);
		Click("Lesson2");
		Assert.Equal("RaceScene", Scene);
		Assert.Equal(2, Control.currentLevel);
	}

	/// <summary>
	/// Records, in order, the touch messages its object receives.
	/// </summary>
	class Recorder : MonoBehaviour {
		public List<string> heard = new List<string>();

		void TouchBegan () { heard.Add("Began"); }
		void TouchMoved () { heard.Add("Moved"); }
		void TouchStationary () { heard.Add("Stationary"); }
		void TouchEnded () { heard.Add("Ended"); }
	}

	[Fact]
	public void TouchesAndTheMouseOnAGuiTextureReachTheObjectsScripts () {
		GameObject button = new GameObject("GuiButton");
		// The texture sits at the centre of the viewport with an 80 by 80 pixel inset. The touches
		// at 240 400 and 250 400 fall on it and 20 20 falls outside, which gives the order of
		// messages expected below.
		button.transform.position = new Vector3(0.5f, 0.5f, 0f);
		button.AddComponent<GUITexture>().pixelInset = new Rect(-40f, -40f, 80f, 80f);
		button.AddComponent<TouchHandler>();
		Recorder recorder = button.AddComponent<Recorder>();
		Run("touch 240 400", "touch 250 400", "touch 250 400", "wait 1", "touch 20 20", "wait 1");
		Assert.Equal(new string[] { "Began", "Began", "Moved", "Stationary", "Ended", "Ended" }, recorder.heard);
	}
}
