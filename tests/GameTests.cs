/*
 * xUnit tests that drive the game's scripts through the Host stub. Each test loads a scene through
 * Scenes and queues input with Host.Click, Touch or Key. It then steps Host.Frame and checks
 * Host.drawn (the last frame's drawing only), Host.happened (everything told since the reset),
 * PlayerPrefs and the scripts' static flags. The constructor resets those statics because they
 * outlive each test, so the counts from Times start at zero. Timing expectations are frame counts
 * at the stub's fixed step of 1/30 s of game time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The game keeps static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Application.OpenURL in the stub tells "open " followed by the address, so this is the exact
	/// event expected.
	/// </summary>
	const string StorePage = "open https://play.google.com/store/apps/details?id=com.example.jungle.survival";

	// What earlier play would have left, reset before each test.
	public GameTests()
	{
		Screen.width = 1024;
		Screen.height = 768;
		Shop_Controller.shopLevel = Setting_Controller.settingLevel = GUI_Controller.gameplayLevel = false;
		GUI_Controller.savePlayerDeath = GUI_Controller.saveMeReloaded = GUI_Controller.missionfailed = GUI_Controller.treeCollision = false;
		GUI_Controller.safeCollision = 0;
		camAnimation.collisionanimation = Game_Controller.loadScene = false;
		// PlayerPrefs lives in memory for the whole test run, so scores and the control mode set
		// by one test would leak into the next.
		foreach (string key in new[] { "cash", "HighScore", "TotalKills", "Movement" }) PlayerPrefs.SetInt(key, 0);
		Host.happened.Clear();
	}

	static void Frames(int n)
	{
		for (; n > 0; n--) Host.Frame();
	}

	static void Click(float x, float y)
	{
		// The click is queued and consumed by this one frame, since Host.Frame clears the input at
		// its end.
		Host.Click(x, y);
		Host.Frame();
	}

	/// <summary>
	/// Drawn entries end with the style name and the on-screen rectangle, so tests match only on
	/// the start.
	/// </summary>
	static bool Drew(string start) => Host.drawn.Any(d => d.StartsWith(start));

	static int Times(string what) => Host.happened.Count(h => h == what);

	static void MenuWithoutIntro()
	{
		// shopLevel set to true makes the menu skip its intro on the first frame, as
		// ComingBackFromShopSettingsOrPlaySkipsTheIntroAtOnce shows.
		Shop_Controller.shopLevel = true;
		Scenes.Load("Menu");
		Host.Frame();
	}

	[Fact]
	public void IntroTypesTheStoryAndFliesToEachPointThenShowsTheMenu()
	{
		Scenes.Load("Menu");
		Host.Frame();
		// The story is typed one letter per frame: "Y" after the first frame, "Yo" after the
		// second.
		Assert.True(Drew("label \"Y\" "));
		Host.Frame();
		Assert.True(Drew("label \"Yo\" "));
		var camera = Host.Find("Camera").transform;
		var points = Enumerable.Range(1, 5).Select(i => Host.Find($"point{i}").transform).ToArray();
		var nearest = new float[5];
		Array.Fill(nearest, float.MaxValue);
		var drawn = new HashSet<string>();
		// The cap of 2000 frames is about 67 s of game time at 1/30 s a frame.
		for (int i = 0; i < 2000 && !Menu_Animation.menuGUI; i++)
		{
			Host.Frame();
			for (int p = 0; p < 5; p++) nearest[p] = Math.Min(nearest[p], (points[p].position - camera.position).magnitude);
			drawn.UnionWith(Host.drawn);
		}
		Assert.True(Menu_Animation.menuGUI);
		// The camera must pass within 2 units of point1, 5 of the middle three points, and 1 of
		// point5.
		Assert.Equal(new[] { true, true, true, true, true }, new[] { nearest[0] <= 2, nearest[1] <= 5, nearest[2] <= 5, nearest[3] <= 5, nearest[4] <= 1 });
		foreach (string message in new[] { "Your Jungle Camp is in \ndanger.", "Infected Dogs and Zombies \nknow you are here.", "Run if you can!" })
		{
			Assert.Contains(drawn, d => d.StartsWith($"label \"{message}\""));
		}
		Assert.DoesNotContain(Host.objects, o => (o.name.StartsWith("point2dog") || o.name.StartsWith("point3dog") || o.name.StartsWith("point4zombie")) && o.activeSelf);
		Host.Frame();
		// One frame after the menu appears, the camera is back at point1.
		Assert.Equal(points[0].position.ToString(), camera.position.ToString());
		Assert.True(Drew("label \"Highest Score : \""));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ClickOrTouchSkipsTheIntro(bool touch)
	{
		Scenes.Load("Menu");
		// Thirty frames is one second of game time, well inside the intro.
		Frames(30);
		if (touch) Host.Touch();
		else Host.Click(1000, 10);
		Host.Frame();
		Assert.True(Menu_Animation.menuGUI);
		Host.Frame();
		Assert.Equal(Host.Find("point1").transform.position.ToString(), Host.Find("Camera").transform.position.ToString());
		Assert.False(Host.Find("point2dog1").activeSelf);
	}

	[Theory]
	[InlineData(true, false, false)]
	[InlineData(false, true, false)]
	[InlineData(false, false, true)]
	public void ComingBackFromShopSettingsOrPlaySkipsTheIntroAtOnce(bool shop, bool settings, bool play)
	{
		Shop_Controller.shopLevel = shop;
		Setting_Controller.settingLevel = settings;
		GUI_Controller.gameplayLevel = play;
		Scenes.Load("Menu");
		Host.Frame();
		Assert.True(Menu_Animation.menuGUI);
		Assert.True(Drew("button playstyle"));
	}

	[Fact]
	public void MenuShowsTheHintDuringTheIntroThenTheSavedScores()
	{
		PlayerPrefs.SetInt("cash", 250);
		PlayerPrefs.SetInt("HighScore", 1234);
		PlayerPrefs.SetInt("TotalKills", 56);
		Scenes.Load("Menu");
		Host.Frame();
		Assert.True(Drew("texture blackstrip") && Drew("texture logo") && Drew("label \"Enhance brightness for best visuals\""));
		Assert.False(Drew("label \"250\"") || Host.Find("playbtn").activeSelf);
		Host.Touch();
		Host.Frame();
		Assert.False(Drew("label \"Enhance brightness"));
		// At 1024x768 these are the exact screen rectangles of the cash, high score and kills
		// labels.
		Assert.Contains("label \"250\" labelTextStyle at (420, 678, 60, 80)", Host.drawn);
		Assert.Contains("label \"1234\" labelTextStyle at (720, 678, 100, 80)", Host.drawn);
		Assert.Contains("label \"56\" labelTextStyle at (924, 678, 100, 80)", Host.drawn);
		Assert.True(Drew("label \"Highest Score : \"") && Drew("label \"Kills : \""));
	}

	[Fact]
	public void PlayClicksOnceThenLoadsTheShopAfterTheSound()
	{
		MenuWithoutIntro();
		Click(238, 470);
		// The second click does not replay the sound. The Shop loads after the 10th and by the
		// 16th frame counted from the first click, roughly 0.33 to 0.5 s later.
		Click(238, 470);
		Assert.Equal(1, Times("sound btnaudio"));
		Frames(8);
		Assert.Equal(0, Times("level loaded: Shop"));
		Frames(6);
		Assert.Equal(1, Times("level loaded: Shop"));
	}

	[Theory]
	[InlineData(66, 474, "level loaded: Settings")]
	[InlineData(66, 589, "open https://play.google.com/store/apps/developer?id=EXAMPLE+GAMES")]
	[InlineData(66, 704, StorePage)]
	public void OtherMenuButtons(float x, float y, string told)
	{
		MenuWithoutIntro();
		// All three buttons sit in the column at x = 66, at y = 474, 589 and 704.
		Click(x, y);
		Frames(15);
		Assert.Equal(1, Times(told));
		Assert.Equal(1, Times("sound btnaudio"));
	}

	[Theory]
	[InlineData(368, 509, StorePage, true)]
	[InlineData(656, 509, "quit", true)]
	[InlineData(177, 229, null, false)]
	public void BackKeyOpensTheExitDialogue(float x, float y, string told, bool stillOpen)
	{
		MenuWithoutIntro();
		Host.Key(KeyCode.Escape);
		Host.Frame();
		Assert.True(Drew("texture exitbg"));
		Assert.False(Drew("button playstyle"));
		Click(x, y);
		// The clicked frame handles the button, and the extra frame redraws, so Drew sees the
		// state after the click.
		Host.Frame();
		// Only open and quit events are compared. (177, 229) tells neither and closes the
		// dialogue, while the store and quit buttons leave it open.
		Assert.Equal(told == null ? new string[0] : new[] { told }, Host.happened.Where(h => h.StartsWith("open") || h == "quit"));
		Assert.Equal(stillOpen, Drew("texture exitbg"));
		Assert.Equal(!stillOpen, Drew("button playstyle"));
	}

	[Fact]
	public void SettingsStoreTheChosenControlMode()
	{
		Scenes.Load("Settings");
		Host.Frame();
		Assert.True(Drew("button tilt at") && Drew("button rotate at"));
		Assert.False(Drew("button tiltSelected") || Drew("button rotateSelected"));
		// The click is handled in its own frame, so Movement is set before the next frame draws
		// the selected button: 1 for tilt, 2 for rotate, and clicking rotate again keeps 2.
		Click(350, 448);
		Assert.Equal(1, PlayerPrefs.GetInt("Movement"));
		Host.Frame();
		Assert.True(Drew("button tiltSelected at") && Drew("button rotate at") && !Drew("button tilt at"));
		Click(673, 448);
		Assert.Equal(2, PlayerPrefs.GetInt("Movement"));
		Host.Frame();
		Assert.True(Drew("button rotateSelected at") && Drew("button tilt at") && !Drew("button rotate at"));
		Click(673, 448);
		Assert.Equal(2, PlayerPrefs.GetInt("Movement"));
	}

	[Theory]
	[InlineData(105, 727, "Menu")]
	[InlineData(906, 727, "GamePlay")]
	public void SettingsBackAndStartLoadAfterTheSound(float x, float y, string level)
	{
		Scenes.Load("Settings");
		Host.Frame();
		Click(x, y);
		Assert.Equal(1, Times("sound buttonSound"));
		// The level loads after the 26th and by the 36th frame counted from the click, between
		// about 0.87 and 1.2 s.
		Frames(25);
		Assert.Equal(0, Times($"level loaded: {level}"));
		Frames(10);
		Assert.Equal(1, Times($"level loaded: {level}"));
		// Going back sets settingLevel, which lets the menu skip its intro.
		Assert.Equal(level == "Menu", Setting_Controller.settingLevel);
		if (level == "Menu") Assert.True(Menu_Animation.menuGUI);
	}

	[Fact]
	public void ShopGivesTheGiftOnlyAtCashZeroAndOnce()
	{
		PlayerPrefs.SetInt("cash", 500);
		Scenes.Load("Shop");
		// With cash at 500 no gift shows and cash stays 500.
		Frames(2);
		Assert.False(Drew("label \"You got 1000$ as reward\""));
		Assert.Equal(500, PlayerPrefs.GetInt("cash"));
		PlayerPrefs.SetInt("cash", 0);
		Scenes.Load("Shop");
		// 230 frames (about 7.7 s) after loading with cash at 0, the reward and the new cash of
		// 1000 are on screen; 15 frames later they are gone, and the sound played once.
		Frames(230);
		Assert.True(Drew("label \"You got 1000$ as reward\"") && Drew("label \"1000\" cashstyle"));
		Frames(15);
		Assert.False(Drew("label \"You got 1000$ as reward\""));
		Assert.Equal(1000, PlayerPrefs.GetInt("cash"));
		Assert.Equal(1, Times("sound giftSound"));
	}

	[Theory]
	[InlineData(385, 350, 0, "level AccessShop is not in this build")]
	[InlineData(638, 350, 0, "level WeaponShop is not in this build")]
	[InlineData(906, 727, 0, "level loaded: Settings")]
	[InlineData(906, 727, 1, "level loaded: GamePlay")]
	[InlineData(105, 727, 0, "level loaded: Menu")]
	public void ShopButtonsLoadTheirLevels(float x, float y, int movement, string told)
	{
		PlayerPrefs.SetInt("cash", 500);
		PlayerPrefs.SetInt("Movement", movement);
		Scenes.Load("Shop");
		Host.Frame();
		Click(x, y);
		Frames(15);
		Assert.Equal(1, Times(told));
		Assert.Equal(1, Times("sound buttonSound"));
		if (told.EndsWith("Menu")) Assert.True(Menu_Animation.menuGUI);
	}

	[Fact]
	public void TreeUsesASpareLifeThenKills()
	{
		GUI_Controller.safeCollision = 1;
		// The test expects a saved hit to cut "ab" to "a".
		PlayerPrefs.SetString("access_", "ab");
		Scenes.Load("GamePlay");
		Host.Frame();
		GameObject player = Host.Find("Player"), tree = Host.Find("Tree");
		Host.Trigger(player, tree);
		Assert.Equal(0, GUI_Controller.safeCollision);
		Assert.True(camAnimation.collisionanimation);
		Assert.Equal("a", PlayerPrefs.GetString("access_"));
		Assert.False(PlayerDeath.deadplayer || GUI_Controller.treeCollision);
		Host.Trigger(player, tree);
		Assert.True(PlayerDeath.deadplayer && GUI_Controller.treeCollision);
		// After the killing hit the tree's collider is disabled.
		Assert.False(tree.GetComponent<Collider>().enabled);
	}

	[Fact]
	public void TreeIgnoresOtherObjectsAndASavedPlayer()
	{
		Scenes.Load("GamePlay");
		Host.Frame();
		var tree = Host.Find("Tree");
		// The rock has a collider but no Player tag, so the tree must ignore it.
		var rock = new GameObject("Rock");
		rock.AddComponent(new Collider());
		Host.Trigger(rock, tree);
		// With savePlayerDeath set, even the player's hit is ignored and the collider stays
		// enabled.
		GUI_Controller.savePlayerDeath = true;
		Host.Trigger(Host.Find("Player"), tree);
		Assert.False(PlayerDeath.deadplayer || GUI_Controller.treeCollision);
		Assert.True(tree.GetComponent<Collider>().enabled);
	}

	[Fact]
	public void DeathSpawnsOneBodyWhereThePlayerWas()
	{
		Scenes.Load("GamePlay");
		Frames(40);
		PlayerDeath.deadplayer = true;
		Frames(30);
		Assert.True(SceneFadeInOut.endStarting);
		Assert.False(Host.Find("Player").activeSelf || Host.Find("runningSound").activeSelf);
		Assert.True(Host.Find("deathSound").activeSelf);
		// Exactly one body is spawned, at the player's scene position (0, 0, 3).
		Assert.Equal(1, Times("spawned DeadBody(Clone) at (0.0, 0.0, 3.0)"));
	}

	[Fact]
	public void SceneFadeClearsThenDarkensToMissionFailed()
	{
		Scenes.Load("GamePlay");
		var texture = Host.Find("SceneFade").GetComponent<GUITexture>();
		var dogs = Host.Find("dogEatingAudio");
		Frames(40);
		// Forty frames is enough for the opening fade-in to finish: alpha 0 and the texture
		// disabled.
		Assert.Equal(0, texture.color.a);
		Assert.False(texture.enabled);
		SceneFadeInOut.endStarting = true;
		for (int i = 0; i < 200 && !GUI_Controller.missionfailed; i++)
		{
			Host.Frame();
			// Checked every frame: the dog audio turns on from alpha 0.2, and mission failed from
			// alpha 0.4.
			Assert.Equal(texture.color.a >= 0.2f, dogs.activeSelf);
			Assert.Equal(texture.color.a >= 0.4f, GUI_Controller.missionfailed);
		}
		Assert.True(GUI_Controller.missionfailed && texture.enabled);
	}

	static int FadeInFrames(bool saveMe)
	{
		Scenes.Load("GamePlay");
		SceneFadeInOut.savemeCalled = saveMe;
		int frames = 0;
		// Counts the frames until sceneStarting clears, capped at 300.
		for (; frames < 300 && SceneFadeInOut.sceneStarting; frames++) Host.Frame();
		return frames;
	}

	[Fact]
	public void SaveMeCancelsTheEndFadeAndFadesInFaster()
	{
		FadeInFrames(false);
		var texture = Host.Find("SceneFade").GetComponent<GUITexture>();
		SceneFadeInOut.endStarting = true;
		Frames(20);
		Assert.True(texture.color.a > 0.1f);
		GUI_Controller.saveMeReloaded = true;
		// One frame after saveMeReloaded is set, the end fade is cancelled; 60 more frames bring
		// alpha back to 0 and clear both flags.
		Host.Frame();
		Assert.False(SceneFadeInOut.endStarting);
		Frames(60);
		Assert.Equal(0, texture.color.a);
		Assert.False(GUI_Controller.missionfailed || GUI_Controller.saveMeReloaded);
		Assert.True(FadeInFrames(true) < FadeInFrames(false));
	}

	[Fact]
	public void ScreenFadeClearsThenDarkensToLoadTheScene()
	{
		Scenes.Load("GamePlay");
		var texture = Host.Find("ScreenFade").GetComponent<GUITexture>();
		// This fade is given 70 frames to clear, where SceneFadeInOut was given 40.
		Frames(70);
		Assert.Equal(0, texture.color.a);
		Assert.False(texture.enabled);
		ScreenFade_New.New_endStarting = true;
		for (int i = 0; i < 200 && !Game_Controller.loadScene; i++)
		{
			Host.Frame();
			Assert.Equal(texture.color.a >= 0.4f, Game_Controller.loadScene);
		}
		Assert.True(Game_Controller.loadScene && texture.enabled);
	}

	[Fact]
	public void AnimatedObjectRestartsItsClipEveryFrame()
	{
		Scenes.Load("Menu");
		Frames(5);
		var animation = Host.Find("Animated").GetComponent<Animation>();
		Assert.Equal("New Animation", animation.playing);
		// Five frames give six starts, one more than the frames run.
		Assert.Equal(6, animation.starts);
	}

	[Fact]
	public void GuiScalesWithTheScreen()
	{
		Screen.width = 2048;
		Screen.height = 1536;
		MenuWithoutIntro();
		// At twice the base screen size the GUI is scaled by 2, so (238, 470) no longer hits Play
		// and (476, 940) does.
		Click(238, 470);
		Frames(15);
		Assert.Equal(0, Times("level loaded: Shop"));
		Click(476, 940);
		Frames(15);
		Assert.Equal(1, Times("level loaded: Shop"));
	}
}
