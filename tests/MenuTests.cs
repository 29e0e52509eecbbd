/*
 * Starts from the splash scene that GameTest opens, then checks the splash fade timing, each menu
 * button, the music object that lasts across scene loads, and the purchase needed before the extra
 * set will play.
 */
using Soomla.Store;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void TheSplashFadesOutAndInThenTheMenuLoads () {
		SpriteRenderer slide = Find("Splash").GetComponent<SpriteRenderer>();
		// After 51 frames the splash is fully transparent, about half opaque 25 frames later, and
		// the menu loads within 30 more.
		Run("wait 51");
		Assert.Equal(0f, slide.color.a);
		Run("wait 25");
		Assert.InRange(slide.color.a, 0.4f, 0.6f);
		Assert.Equal("SplashScene", Scene);
		Run("wait 30");
		Assert.Equal("MenuScene", Scene);
	}

	[Fact]
	public void MenuButtonsOpenTheirScenesTheStoreAndQuit () {
		ToMenu();
		Click("Rate");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.example.gameapp", log.ToString());
		Click("Editor");
		Assert.Equal("EditorScene", Scene);
		Run("key Escape");
		Assert.Equal("MenuScene", Scene);
		Click("Play");
		Assert.Equal("LevelSelectionScene", Scene);
		Run("key Escape");
		Assert.Equal("MenuScene", Scene);
		// On the menu, Escape asks the engine to quit instead of loading another scene.
		Assert.False(Engine.QuitRequested);
		Run("key Escape");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void TheMusicAlternatesItsTwoTracksAcrossSceneLoads () {
		AudioSource music = Find("Music").audio;
		Run("wait 1");
		// The two tracks swap every 15 frames, and the same AudioSource is found once the menu has
		// loaded.
		Assert.Equal("2", music.clip.name);
		Run("wait 15");
		Assert.Equal("1", music.clip.name);
		Run("wait 15");
		Assert.Equal("2", music.clip.name);
		Run("wait 80");
		Assert.Equal("MenuScene", Scene);
		Assert.Same(music, Find("Music").audio);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void ExtraSetsStartAPurchaseAndLoadOnlyOnceOwned () {
		ToMenu();
		Click("Play");
		Click("YellowPlay");
		Assert.Equal("LevelSelectionScene", Scene);
		// Without the item the purchase fails and the scene stays. Once the item is given,
		// yellow's first level starts as level 7.
		Assert.Contains("Store: the purchase of extralevels_id did not complete", log.ToString());

		StoreInventory.GiveItem("extralevels_id", 1);
		Click("YellowPlay");
		Assert.Equal("RaceScene", Scene);
		Assert.Equal(7, Control.currentLevel);
	}
}
