/*
 * Drives the bowling example end to end through the runner's text commands: each test launches the
 * program, sends messages, advances frames, holds keys or touches, then checks objects,
 * components, PlayerPrefs, audio sources and time scale. StartMode is the shared way into a round
 * (menu button, shade and load, then the tap that unfreezes time), so most round tests begin with
 * it. Mode 1 runs through SceneCotroller and M_BtController, mode 2 through Bt_SceneController and
 * Bt_BtController, and each keeps its own best scores under Top or BT_Top keys. Several checks
 * read singletons after a level load, such as Sg and SceneCotroller.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BowlingTests : Play
{
	// The menu's start button, the shade and the load, then the tap on the tip.
	static void StartMode (int mode, bool android = false)
	{
		// The android flag switches input to touches, as the touch test shows, and a second call
		// within one test relaunches the program.
		Runner.Start ("bowling", android);
		// Thirty-one frames cover the shade and the level load: the start test still sees the
		// shade after 15 frames and MainScene after 31. Time stays at scale 0 until the Tip is
		// tapped.
		Run (mode == 1 ? "send Menu Start_OnClick" : "send Menu Start2_OnClick", "frames 31", "send Tip OnMouseDown");
	}

	/// <summary>
	/// Only the AudioSource components, in component order; tests index them, for example [0] for
	/// the effect clip and [1] for the title music.
	/// </summary>
	static AudioSource[] Sources (string name)
	{
		return Engine.ComponentsOf (Obj (name)).OfType<AudioSource> ().ToArray ();
	}

	static bool Active (string name)
	{
		// Engine.Find sees only active objects, while Obj falls back to inactive ones, so this
		// serves as an is-shown check.
		return Engine.Find (name) != null;
	}

	[Fact]
	public void MenuShowsEachModesBestAndLoopsTheTitleMusic ()
	{
		// A negative stored best for mode 2 shows as 0, while mode 1 shows its stored 12.
		Prefs ("Top1=12", "BT_Top1=-3");
		Runner.Start ("bowling", false);
		Assert.Equal ("best:12", Get<tk2dTextMesh> ("TM").text);
		Assert.Equal ("best:0", Get<tk2dTextMesh> ("TM2").text);
		AudioSource back = Sources ("Menu") [1];
		Assert.Equal ("Title", back.clip.name);
		// Stopping the title music and running one frame shows that something restarts it within
		// that frame.
		back.Stop ();
		Run ("frames 1");
		Assert.True (back.isPlaying);
	}

	[Fact]
	public void SoundControlSwitchesTheSoundAndBothIcons ()
	{
		Runner.Start ("bowling", false);
		// One toggle mutes every menu source and sets both mode icons to sprite 17; the second
		// toggle restores sound and sprite 16.
		Run ("send Menu SoundControl", "frames 1");
		Assert.False (Sg.Instance.SoundState);
		Assert.All (Sources ("Menu"), s => Assert.True (s.mute));
		Assert.Equal (17, Get<tk2dSlicedSprite> ("Normal_pic").spriteId);
		Assert.Equal (17, Get<tk2dSlicedSprite> ("Super_pic").spriteId);
		// With sound off, the mode button leaves source 0 with no clip, unlike the Enter clip it
		// gets with sound on.
		Run ("send Menu Mode_OnClick");
		Assert.Null (Sources ("Menu") [0].clip);
		Run ("send Menu SoundControl", "frames 1");
		Assert.True (Sg.Instance.SoundState);
		Assert.All (Sources ("Menu"), s => Assert.False (s.mute));
		Assert.Equal (16, Get<tk2dSlicedSprite> ("Super_pic").spriteId);
	}

	[Fact]
	public void ModeButtonSlidesThePanelsOutAndBack ()
	{
		Runner.Start ("bowling", false);
		// After 31 frames both panels have moved by 48.7 units, B1 from 0 to -48.7 and B2 from
		// 48.7 to 0; a second press reverses both.
		Run ("send Menu Mode_OnClick", "frames 31");
		Assert.Equal (-48.7f, Obj ("B1").transform.localPosition.x);
		Assert.Equal (0f, Obj ("B2").transform.localPosition.x);
		Assert.Equal ("Enter", Sources ("Menu") [0].clip.name);
		Run ("send Menu Mode_OnClick", "frames 31");
		Assert.Equal (0f, Obj ("B1").transform.localPosition.x);
		Assert.Equal (48.7f, Obj ("B2").transform.localPosition.x);
	}

	[Theory]
	[InlineData (1, "Start_OnClick", "Sc1")]
	[InlineData (2, "Start2_OnClick", "Sc2")]
	public void StartShadesThenLoadsTheModeFrozenUntilTheTipIsTapped (int mode, string button, string half)
	{
		Runner.Start ("bowling", false);
		// Fifteen frames in is mid-shade: I_Q1 is up at about half alpha, and the chosen mode is
		// already stored under scene.
		Run ("send Menu " + button, "frames 15");
		Assert.Equal (mode, PlayerPrefs.GetInt ("scene"));
		Assert.True (Obj ("I_Q1").activeSelf);
		Assert.InRange (Obj ("I_Q1").renderer.material.color.a, 0.4f, 0.6f);
		// At 15 + 16 = 31 frames after the press, MainScene is loaded with only the chosen mode's
		// half active.
		Run ("frames 16");
		Assert.Equal ("MainScene", Engine.LoadedLevel);
		Assert.True (Obj (half).activeSelf);
		Assert.False (Obj (mode == 1 ? "Sc2" : "Sc1").activeSelf);
		// Even 200 frames later nothing moves: time scale is 0, the score reads 0 and no enemy is
		// active until the tip is tapped.
		Run ("frames 200");
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal ("0", Get<tk2dTextMesh> (half + "/TM").text);
		Assert.False (Active ("Enemy1") || Active ("Enemy2") || Active ("Enemy3") || Active ("Enemy4"));
		Run ("send Tip OnMouseDown");
		Assert.Equal (1f, Time.timeScale);
		Assert.False (Obj ("Tip").activeSelf);
		// Each mode keeps its in-game music on a different controller singleton.
		AudioSource music = mode == 1 ? M_BtController.Instance.AS2 : Bt_BtController.Instance.AS_Back;
		Assert.Equal ("InGame", music.clip.name);
		Assert.True (music.isPlaying);
	}

	[Fact]
	public void ModeOneRoundKnocksThePinsDownAndEndsInTheEndSceneThenBackToTheMenu ()
	{
		StartMode (1);
		bool ball = false, sweat = false, crack = false;
		// Runs up to 6000 frames and stops once the round leaves MainScene. The ball, sweat and
		// crack effects must each appear at least once.
		for (int i = 0; i < 6000 && Engine.LoadedLevel == "MainScene"; i++) {
			// Display is read before the frame, so the text must show the value from the previous
			// frame.
			int shown = SceneCotroller.Instance.Display;
			Run ("frames 1");
			ball |= Active ("haha");
			sweat |= Active ("Sweat");
			crack |= Active ("Crack") && Active ("G_Anim");
			// Skipped on the frame that loads EndScene.
			if (Engine.LoadedLevel == "MainScene")
				Assert.Equal (shown.ToString (), Get<tk2dTextMesh> ("Sc1/TM").text);
		}
		Assert.True (ball && sweat && crack);
		Assert.Equal ("EndScene", Engine.LoadedLevel);
		Run ("frames 1");
		// One more frame lets the end scene show the score; with this test's fresh prefs the round
		// becomes Top1.
		Assert.Equal (SceneCotroller.Instance.Display.ToString (), Get<tk2dTextMesh> ("Score").text);
		Assert.Equal (SceneCotroller.Instance.Display, PlayerPrefs.GetInt ("Top1"));

		Sg sound = Sg.Instance;
		// After returning to the menu, Sg and EasySDK each exist once, Sg is the same instance,
		// and mode 1's best shows the round's Display.
		Run ("send M_BtController Main_Menu", "frames 32");
		Assert.Equal ("InitialScene", Engine.LoadedLevel);
		Assert.Same (sound, Sg.Instance);
		Assert.Single (Engine.Objects, o => o.name == "Sg");
		Assert.Single (Engine.Objects, o => o.name == "EasySDK");
		Assert.Equal ("best:" + SceneCotroller.Instance.Display, Get<tk2dTextMesh> ("TM").text);
	}

	[Fact]
	public void KeysOrTouchesMoveThePinGroupWithinItsBounds ()
	{
		StartMode (1);
		// Holding D for 40 frames leaves the group at 6.4; then 60 frames of A carry it to -6.4.
		Run ("hold D 40", "frames 40");
		Assert.Equal (6.4f, Obj ("G").transform.localPosition.x, 0.01f);
		Run ("hold A 60", "frames 60");
		Assert.Equal (-6.4f, Obj ("G").transform.localPosition.x, 0.01f);

		StartMode (1, true);
		// After relaunching with touch input, the first touch leaves the group at 6 and the
		// negative touch brings it back to 5.
		Run ("touch 30 10", "frames 10");
		Assert.Equal (6f, Obj ("G").transform.localPosition.x, 0.01f);
		Run ("touch -5 2", "frames 2");
		Assert.Equal (5f, Obj ("G").transform.localPosition.x, 0.01f);
	}

	[Fact]
	public void PinGroupBoundsFollowTheOuterStandingPins ()
	{
		StartMode (1);
		PlayerController player = Get<PlayerController> ("G");
		// Disabled colliders stay off, so the steps add up, and each step is checked one frame
		// later. With all pins up the bounds are ±6. Without G7 and G10 they are ±9.5, then -12/13
		// without G4 and G6, and ±16 without G2, G3, G8 and G9. Losing G1 leaves ±16, and with G5
		// gone, so all ten are down, they reach ±26.
		foreach (string[] step in new[] { new[] { "", "-6", "6" }, new[] { "G7 G10", "-9.5", "9.5" }, new[] { "G4 G6", "-12", "13" },
			new[] { "G2 G8 G3 G9", "-16", "16" }, new[] { "G1", "-16", "16" }, new[] { "G5", "-26", "26" } }) {
			// RemoveEmptyEntries makes the first, empty step disable nothing.
			foreach (string pin in step [0].Split (' ', System.StringSplitOptions.RemoveEmptyEntries))
				Obj (pin).collider.enabled = false;
			Run ("frames 1");
			Assert.Equal (float.Parse (step [1]), player.l_bound);
			Assert.Equal (float.Parse (step [2]), player.r_bound);
		}
	}

	[Fact]
	public void GameOverFiresOnceAndStopsTheLightAndThePinGroup ()
	{
		StartMode (1);
		// After 70 frames the counter starts listening, then all ten pin colliders are disabled.
		Run ("frames 70");
		int overs = 0;
		GameEventManager.GameEvent count = () => overs++;
		GameEventManager.GameOver += count;
		for (int i = 1; i <= 10; i++)
			Obj ("G" + i).collider.enabled = false;
		// After game over the light's green is 1, and holding D for 19 frames leaves the group at
		// x 0.
		Run ("frames 1", "hold D 19", "frames 19");
		Assert.Equal (1f, Get<tk2dSprite> ("Light").color.g);
		Assert.Equal (0f, Obj ("G").transform.localPosition.x);
		Run ("frames 12");
		// Unsubscribing before the asserts keeps the static GameOver event from holding this
		// test's counter.
		GameEventManager.GameOver -= count;
		Assert.Equal ("EndScene", Engine.LoadedLevel);
		Assert.Equal (1, overs);
	}

	[Fact]
	public void FireAndGroundFlickerComePastLevelTen ()
	{
		StartMode (1);
		bool fire = false, flicker = false;
		// The comma clause runs one frame after each check, so 240 frames are sampled at the
		// starting score and again after Score is set to 11.
		for (int i = 0; i < 240; i++, Run ("frames 1")) {
			fire |= Active ("Fire");
			flicker |= !Active ("Ground1");
		}
		Assert.False (fire || flicker);
		SceneCotroller.Instance.Score = 11;
		for (int i = 0; i < 240; i++, Run ("frames 1")) {
			fire |= Active ("Fire") && Get<tk2dSpriteAnimator> ("Fire").IsPlaying ("Fire");
			flicker |= !Active ("Ground1");
		}
		Assert.True (fire && flicker);
	}

	[Fact]
	public void DisplayCountsOneTwoOrThreeABallByGroup ()
	{
		StartMode (1);
		// Each pair is a Score set directly and the Display expected once the score moves off it,
		// waiting up to 300 frames: 5 gives 6, 19 gives 21, 39 gives 61 and 59 gives 102.
		foreach (int[] step in new[] { new[] { 5, 6 }, new[] { 19, 21 }, new[] { 39, 61 }, new[] { 59, 102 } }) {
			SceneCotroller scene = SceneCotroller.Instance;
			scene.Score = step [0];
			for (int i = 0; i < 300 && scene.Score == step [0]; i++)
				Run ("frames 1");
			Assert.Equal (step [1], scene.Display);
		}
	}

	[Theory]
	[InlineData (1, "M_BtController", "M_Q1")]
	[InlineData (2, "Bt_BtController", "Bt_Q1")]
	public void PauseByButtonOrBackKeyThenContinueOrGoBackToTheMenu (int mode, string controller, string panel)
	{
		StartMode (mode);
		AudioSource music = mode == 1 ? M_BtController.Instance.AS2 : Bt_BtController.Instance.AS_Back;
		// Eight frames let the pause panel reach y 0; Continue moves it back to 65 and restarts
		// time and music.
		Run ("frames 60", "send " + controller + " Pause_Onclick", "frames 8");
		Assert.Equal (0f, Obj (panel).transform.position.y);
		Assert.Equal (0f, Time.timeScale);
		Assert.False (music.isPlaying);
		Run ("send " + controller + " Continue_OnClick", "frames 8");
		Assert.Equal (65f, Obj (panel).transform.position.y);
		Assert.Equal (1f, Time.timeScale);
		Assert.True (music.isPlaying);
		// Escape pauses like the button, because Play's constructor sets keyListener.canBack.
		Run ("key Escape", "frames 8");
		Assert.Equal (0f, Time.timeScale);
		Run ("send " + controller + " Main_Menu", "frames 32");
		Assert.Equal ("InitialScene", Engine.LoadedLevel);
		// Going back to the menu from the paused game restores time scale 1.
		Assert.Equal (1f, Time.timeScale);
	}

	[Fact]
	public void ModeTwoRoundDrawsBallTypesFromThePoolAndEndsWhenKIsKnocked ()
	{
		StartMode (2);
		// Ten frames of A move K to x -8.
		Run ("hold A 10", "frames 10");
		Assert.Equal (-8f, Obj ("K").transform.position.x, 0.01f);
		Run ("hold D 10", "frames 10");
		System.Collections.Generic.HashSet<string> types = new System.Collections.Generic.HashSet<string> ();
		int knocked = -1, i;
		// Collects the names of active pooled balls and the first frame at which K's collider is
		// disabled.
		for (i = 0; i < 12000 && Engine.LoadedLevel == "MainScene"; i++) {
			Run ("frames 1");
			if (Engine.LoadedLevel == "MainScene") {
				types.UnionWith (Bt_SceneController.Instance.Active_List.Where (b => b.gameObject.activeSelf).Select (b => b.name));
				if (knocked < 0 && !Obj ("K").collider.enabled)
					knocked = i;
			}
		}
		Assert.Subset (new System.Collections.Generic.HashSet<string> { "type1", "type2", "type3", "type4", "type5_1", "type5_2", "type6", "type7_1", "type7_2", "type7_3" }, types);
		Assert.True (types.Count > 4);
		// The round must end 29 to 32 frames after K is knocked.
		Assert.InRange (i - knocked, 29, 32);
		Assert.Equal ("EndScene", Engine.LoadedLevel);
		Run ("frames 1");
		// In mode 2, Lun is the score that is shown and stored as BT_Top1.
		int lun = Bt_SceneController.Instance.Lun;
		Assert.Equal (lun.ToString (), Get<tk2dTextMesh> ("Score").text);
		Assert.Equal (lun, PlayerPrefs.GetInt ("BT_Top1"));
	}

	[Fact]
	public void EndSceneMergesTheRoundIntoThatModesTopThree ()
	{
		Prefs ("Top1=10", "Top2=8", "Top3=5", "BT_Top1=3");
		StartMode (1);
		// Each row holds the round score, the shown Top1 to Top3, the stored Top4, and flags for
		// the record badge and the firework. Starting from 10, 8, 5, score 9 gives 10, 9, 8 with 5
		// in Top4 and the badge. Score 5 changes nothing and shows neither. Score 12 gives 12, 10,
		// 9 with Top4 8, the badge and the firework.
		foreach (int[] round in new[] { new[] { 9, 10, 9, 8, 5, 1, 0 }, new[] { 5, 10, 9, 8, 5, 0, 0 }, new[] { 12, 12, 10, 9, 8, 1, 1 } }) {
			SceneCotroller.Instance.Display = round [0];
			// Loading EndScene directly with Display set skips playing a round.
			Application.LoadLevel ("EndScene");
			Run ("frames 70");
			Assert.Equal (new[] { "No1.       " + round [1] + "球", "No2.       " + round [2] + "球", "No3.       " + round [3] + "球" },
				new[] { Get<tk2dTextMesh> ("Top1").text, Get<tk2dTextMesh> ("Top2").text, Get<tk2dTextMesh> ("Top3").text });
			Assert.Equal (round [4], PlayerPrefs.GetInt ("Top4"));
			Assert.Equal (round [5] == 1, Obj ("Recoard").activeSelf);
			Assert.Equal (round [6] == 1, Active ("Firework(Clone)"));
		}
		// Mode 2 merges Lun 4 into the BT list only: the old 3 moves to second place, and mode 1's
		// Top1 stays 12.
		StartMode (2);
		Bt_SceneController.Instance.Lun = 4;
		Application.LoadLevel ("EndScene");
		Run ("frames 2");
		Assert.Equal (new[] { 4, 3, 0, 0 }, new[] { PlayerPrefs.GetInt ("BT_Top1"), PlayerPrefs.GetInt ("BT_Top2"), PlayerPrefs.GetInt ("BT_Top3"), PlayerPrefs.GetInt ("BT_Top4") });
		Assert.Equal (12, PlayerPrefs.GetInt ("Top1"));
	}

	[Fact]
	public void ShareAndFeedbackFromTheMenuReachTheAndroidSide ()
	{
		Runner.Start ("bowling", false);
		// The share call goes out with an empty second argument and feedback with none; both
		// arrive as android lines on the captured console.
		Run ("send Menu ShowShare", "send Menu ShowFeedback");
		Assert.EndsWith ("android: currentActivity.openShare(\"#逆反保龄球#,小伙伴们,快来和我一起玩魔球吧~\", \"\")\nandroid: currentActivity.ShowFeedback()\n", output.ToString ());
	}

	[Fact]
	public void ExitButtonAndBackKeyQuit ()
	{
		Runner.Start ("bowling", false);
		// The exit button quits and also reports onKillProcess through UMGameAgent; Escape on the
		// menu quits as well.
		Run ("send Menu End_OnClick");
		Assert.True (Engine.Quitting);
		Assert.EndsWith ("android: UMGameAgent.onKillProcess(currentActivity)\n", output.ToString ());
		Runner.Start ("bowling", false);
		Run ("key Escape", "frames 1");
		Assert.True (Engine.Quitting);
	}
}
