/*
 * Tests the menu scene's three scripts. MenuCanvas is driven by calling its click methods directly
 * and checked through which of its filled GameObjects are active. MenuScriptz draws buttons with a
 * 16-style skin, whose Panels and Buttons enum values serve as style indices for Shown and Press.
 * Scene loads appear in loads, and Application calls in the captured console lines counted by
 * Lines.
 */
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 6: the menu scene's MenuCanvas, MenuScriptz and MenuCamRotation.</summary>
public class MenuTests : SceneTest
{
	MenuCanvas Menu()
	{
		// Fill gives every GameObject field a fresh active object, so each panel's state at start
		// comes from MenuCanvas itself.
		return Fill(Add<MenuCanvas>());
	}

	[Fact]
	public void MenuCanvasSwitchesPanelsAndQuits()
	{
		var menu = Menu();
		Run(0.1f);
		Assert.True(menu.MainMenu.activeSelf && !menu.LevelSelection.activeSelf && !menu.QuitSelection.activeSelf);
		menu.PlayClick();
		Run(0.1f);
		Assert.True(!menu.MainMenu.activeSelf && menu.LevelSelection.activeSelf);
		menu.BackClick();
		Run(0.1f);
		Assert.True(menu.MainMenu.activeSelf && !menu.LevelSelection.activeSelf);
		// Escape held six frames on the main menu swaps it for the quit prompt.
		Engine.Hold(KeyCode.Escape);
		Run(0.1f);
		Engine.Release(KeyCode.Escape);
		Assert.True(menu.QuitSelection.activeSelf && !menu.MainMenu.activeSelf);
		menu.NoBtn();
		Run(0.1f);
		Assert.True(menu.MainMenu.activeSelf && !menu.QuitSelection.activeSelf);
		// Escape from level selection, then No, leaves the main menu alone.
		menu.PlayClick();
		Engine.Hold(KeyCode.Escape);
		Run(0.1f);
		Engine.Release(KeyCode.Escape);
		menu.NoBtn();
		Run(0.1f);
		Assert.True(menu.MainMenu.activeSelf && !menu.LevelSelection.activeSelf);
		// Yes must quit exactly once, counted as one Application.Quit console line.
		menu.YesBtn();
		Assert.Equal(1, Lines("Application.Quit"));
	}

	[Fact]
	public void NextLevelOpensLevelSelectionOnceAndIsCleared()
	{
		// NextLevel 1 opens level selection instead of the main menu and is reset to 0, so a
		// second menu load opens the main menu again.
		PlayerPrefs.SetInt("NextLevel", 1);
		var menu = Menu();
		Run(0.1f);
		Assert.True(menu.LevelSelection.activeSelf && !menu.MainMenu.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("NextLevel"));
		Engine.LoadScene(0);
		menu = Menu();
		Run(0.1f);
		Assert.True(menu.MainMenu.activeSelf && !menu.LevelSelection.activeSelf);
	}

	[Fact]
	public void MenuCanvasSoundButtonsFollowThePref()
	{
		var menu = Menu();
		Run(0.1f);
		// With the prefs emptied, MenuCanvas writes Sound Status as "True" and shows the On button
		// and music.
		Assert.Equal("True", PlayerPrefs.GetString("Sound Status"));
		Assert.True(menu.SondONBtn.activeSelf && !menu.SondOffBtn.activeSelf && menu.BackgroundMusic.activeSelf);
		// The pref and music change at the click, but the On/Off buttons swap only after frames
		// run.
		menu.SoundONClick();
		Assert.Equal("False", PlayerPrefs.GetString("Sound Status"));
		Assert.False(menu.BackgroundMusic.activeSelf);
		Run(0.1f);
		Assert.True(menu.SondOffBtn.activeSelf && !menu.SondONBtn.activeSelf);
		menu.SoundOffClick();
		Assert.Equal("True", PlayerPrefs.GetString("Sound Status"));
		Assert.True(menu.BackgroundMusic.activeSelf);
		// Writing the pref directly is followed within 0.1 s, so the buttons track the pref
		// itself, not only the clicks.
		PlayerPrefs.SetString("Sound Status", "False");
		Run(0.1f);
		Assert.True(menu.SondOffBtn.activeSelf && !menu.BackgroundMusic.activeSelf);
	}

	[Fact]
	public void LevelButtonsLoadOnlyUnlockedLevels()
	{
		PlayerPrefs.SetInt("UnlockedLevel3", 1);
		var menu = Menu();
		Run(0.1f);
		Assert.False(menu.Level3LockBtn.activeSelf);
		Assert.True(menu.Level2LockBtn.activeSelf && menu.Level8LockBtn.activeSelf);
		// Levels 2 and 8 are still locked, so their clicks load nothing and start no activity
		// indicator.
		menu.Level2Milk();
		menu.Level8Vegetables();
		Run(0.1f);
		Assert.Empty(loads);
		Assert.Equal(0, Lines("StartActivityIndicator"));
		menu.Level3Chicken();
		Run(1 / 60f);
		Assert.Equal(new[] { 3 }, loads);
		Assert.Equal(1, Lines("StartActivityIndicator"));
		// A fresh canvas's level 1 button loads with no unlock pref set, and loadedLevel follows
		// the load.
		Menu().Level1Grasss();
		Run(1 / 60f);
		Assert.Equal(new[] { 3, 1 }, loads);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void RateAndShareOpenTheirPages()
	{
		var menu = Menu();
		// Rate and Share each open one page, seen as one OpenURL line per prefix.
		menu.RateBtnClick();
		menu.ShareBtnClick();
		Assert.Equal(1, Lines("Application.OpenURL https://play.google.com/store/apps/details?id="));
		Assert.Equal(1, Lines("Application.OpenURL https://www.facebook.com/sharer/sharer.php?u="));
	}

	static MenuScriptz Imgui(GUISkin skin)
	{
		var menu = Add<MenuScriptz>();
		menu.gameObject.AddComponent<AudioSource>();
		menu.mySkin = skin;
		menu.btn_click = new AudioClip { name = "click" };
		menu.musicOff = Obj("musicOff");
		return menu;
	}

	[Fact]
	public void MenuScriptzButtons()
	{
		var menu = Imgui(Skin(16));
		Run(0.1f);
		Assert.True(Shown((int)Panels.MenuPanel) && Shown((int)Buttons.btn_Music) && Shown((int)Buttons.btn_SoundOn));
		// The Music button's centre lies under Play, drawn first, which takes the click.
		Press((int)Buttons.btn_Music);
		Assert.True(Shown((int)Panels.LevelPanel) && PlayerPrefs.GetString("Music On") == "");
		Press((int)Buttons.btn_Back);
		Press((int)Buttons.btn_Support);
		Press((int)Buttons.btn_More);
		Assert.Equal(2, Lines("Application.OpenURL https://play.google.com/store/apps/developer?id="));
		// At 0.1 of its width the Music button is clear of Play; it turns music on and hides
		// musicOff.
		Press((int)Buttons.btn_Music, 0.1f);
		Assert.Equal("True", PlayerPrefs.GetString("Music On"));
		Assert.False(menu.musicOff.activeSelf);
		Press((int)Buttons.btn_MusicOn, 0.1f);
		Assert.Equal("False", PlayerPrefs.GetString("Music On"));
		Assert.True(menu.musicOff.activeSelf);
		Press((int)Buttons.btn_SoundOn, 0.1f);
		Assert.Equal("False", PlayerPrefs.GetString("Sound Status"));
		Press((int)Buttons.btn_Sound, 0.1f);
		Assert.Equal("True", PlayerPrefs.GetString("Sound Status"));
		Press((int)Buttons.btn_Play);
		Assert.True(Shown((int)Panels.LevelPanel) && !Shown((int)Panels.MenuPanel));
		Press((int)Buttons.btn_Back);
		Assert.True(Shown((int)Panels.MenuPanel));
		Press((int)Buttons.btn_Play);
		Press((int)Buttons.btn_Level1);
		Assert.Equal(new[] { 1 }, loads);
		Assert.Equal(1, Lines("StartActivityIndicator"));
	}

	[Fact]
	public void EscapeTogglesTheExitPrompt()
	{
		Imgui(Skin(16));
		Run(0.1f);
		// Holding Escape six frames toggles the prompt once, so a second press is needed to close
		// it.
		Engine.Hold(KeyCode.Escape);
		Run(0.1f);
		Assert.True(Shown("Do You Want To Exit ?") && !Shown((int)Panels.MenuPanel));
		Engine.Release(KeyCode.Escape);
		Engine.Hold(KeyCode.Escape);
		Run(0.1f);
		Assert.False(Shown("Do You Want To Exit ?"));
		Engine.Hold(KeyCode.Escape);
		Run(0.1f);
		Press((int)Buttons.btn_No);
		Assert.True(Shown((int)Panels.MenuPanel));
		Engine.Hold(KeyCode.Escape);
		Run(0.1f);
		Press((int)Buttons.btn_Yes);
		Assert.Equal(1, Lines("Application.Quit"));
	}

	[Fact]
	public void MenuCameraTurnsAboutUp()
	{
		var rotation = Add<MenuCamRotation>();
		rotation.speed = 30;
		var pitched = Add<MenuCamRotation>();
		pitched.speed = 30;
		pitched.transform.eulerAngles = new Vector3(20, 0, 0);
		// At speed 30, one second turns the camera 30 degrees in yaw with no pitch added.
		Run(1);
		Assert.Equal(30, rotation.transform.eulerAngles.y, 3);
		Assert.Equal(0, rotation.transform.eulerAngles.x, 3);
		// The pitched camera ends at Euler(20, 30, 0), so the turn is about world up, not its own
		// tilted axis.
		Assert.True(Angle(pitched.transform.rotation, Quaternion.Euler(20, 30, 0)) < 0.5f);
		// Twelve seconds at 30 degrees a second is a full 360, bringing forward back to (0, 0, 1).
		Run(11);
		Assert.Equal(new Vector3(0, 0, 0), rotation.transform.rotation * new Vector3(0, 0, 1) - new Vector3(0, 0, 1));
	}
}
