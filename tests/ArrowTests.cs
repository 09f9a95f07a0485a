/*
 * Drives the arrow game scene through text commands: sending a message to a named object, stepping
 * frames and pressing keys. Each test then checks the title menu, the stored music setting, intro
 * timing, the climb and fall, scoring, the end of a round, the stored top three, pause and the
 * back key. StartRound and Steer let the round-based tests start and play the same way. The static
 * holding flag carries the last press or release across Steer calls, so a message goes out only
 * when it changes; StartRound clears it. Prefs seeds stored values before Runner.Start reads them.
 */
using System;
using UnityEngine;
using Xunit;

public class ArrowTests : Play
{
	/// <summary>
	/// The object is looked up by name on each access, so this follows whatever object is called
	/// arrow after a restart.
	/// </summary>
	static Transform Arrow { get { return Obj ("arrow").transform; } }

	static AudioSource Music { get { return Get<AudioSource> ("music"); } }

	/// <summary>
	/// True while the last message sent to touchController was OnMouseDown.
	/// </summary>
	static bool holding;

	// Start, the tap that fires the shooter, its clip (30 frames) and the intro (36 frames).
	static void StartRound ()
	{
		Runner.Start ("arrow", false);
		// 30 frames of clip plus 36 of intro make 66, so 70 frames leaves four frames of play
		// before the test goes on.
		Run ("send startButton OnClick", "send tap OnMouseUp", "frames 70");
		holding = false;
	}

	// Plays like a player: holds while the arrow, ten frames on, would be below the target and lets
	// go above it, until the arrow hits something. The target is an offset from the first block, or y 0.5 while there is
	// none; NaN leaves the arrow alone.
	static void Steer (float offset, int frames = 600)
	{
		// The loop stops early once isGaming goes false, that is, when the round has ended.
		for (int i = 0; i < frames && backgroundMove.isGaming; i++) {
			GameObject block = Obj ("block(Clone)");
			// Example: arrow at y 1.0 with vY 0.02 is predicted at 1.2; a block at y 0.5 with
			// offset 1 gives a target of 1.5, so below is true and the arrow is held.
			bool below = Arrow.position.y + 10 * touchController.vY < (block == null ? 0.5f : block.transform.position.y + offset);
			// With a NaN offset the comparison above is always false, so holding stays false and
			// no press is ever sent.
			if (below != holding && !float.IsNaN (offset))
				Run (below ? "send touchController OnMouseDown" : "send touchController OnMouseUp");
			holding = below;
			Run ("frames 1");
		}
	}

	[Fact]
	public void TitlePlaysTheMenuMusicUnlessTheStoredSettingIsOff ()
	{
		Runner.Start ("arrow", false);
		Assert.True (Obj ("title").activeSelf);
		Assert.Equal ("menu", Music.clip.name);
		Assert.True (Music.isPlaying);
		// With no stored setting, the title reads back 2, the value the toggle test shows for
		// music on; 1 is off.
		Assert.Equal (2, PlayerPrefs.GetInt ("musicOn"));

		Prefs ("musicOn=1");
		Runner.Start ("arrow", false);
		Assert.False (Music.isPlaying);
		// Sprite 1 is the icon shown with music off, and 0 the one shown with music on.
		Assert.Equal (1, Get<tk2dSlicedSprite> ("ButtonGraphic").spriteId);
	}

	[Fact]
	public void MusicButtonTogglesTheIconTheStoredValueAndTheMusic ()
	{
		Runner.Start ("arrow", false);
		Run ("send musicButton OnClick");
		Assert.Equal (1, PlayerPrefs.GetInt ("musicOn"));
		Assert.Equal (1, Get<tk2dSlicedSprite> ("ButtonGraphic").spriteId);
		Assert.False (Music.isPlaying);
		Run ("send musicButton OnClick");
		Assert.Equal (2, PlayerPrefs.GetInt ("musicOn"));
		Assert.Equal (0, Get<tk2dSlicedSprite> ("ButtonGraphic").spriteId);
		Assert.True (Music.isPlaying);
	}

	[Fact]
	public void HelpHidesTheTitleAndATapOrTheBackKeyReturns ()
	{
		Runner.Start ("arrow", false);
		Run ("send helpButton OnClick");
		Assert.False (Obj ("title").activeSelf);
		Assert.False (Music.isPlaying);
		// A tap that leaves help from the title only returns to the title; no stone is spawned, so
		// no round begins.
		Run ("send tap OnMouseUp", "frames 1");
		Assert.True (Obj ("title").activeSelf);
		Assert.False (Obj ("help").activeSelf);
		Assert.Null (Obj ("stone(Clone)"));

		Run ("send helpButton OnClick", "key Escape", "frames 1");
		Assert.True (Obj ("title").activeSelf);
		Assert.False (Obj ("help").activeSelf);
	}

	[Fact]
	public void StartFiresTheShooterThenTheIntroThenPlay ()
	{
		Runner.Start ("arrow", false);
		// Frame 1 has the shooter playing. At 1 + 35 = 36 frames the back key is still blocked,
		// and at 36 + 34 = 70 play has begun.
		Run ("send startButton OnClick", "send tap OnMouseUp", "frames 1");
		Assert.Equal ("shoot", Get<tk2dSpriteAnimator> ("shooter").CurrentClip.name);
		Assert.False (backgroundMove.isGaming);
		Run ("frames 35");
		Assert.False (keyListener.canBack);
		Run ("frames 34");
		Assert.True (backgroundMove.isGaming);
		Assert.True (keyListener.canBack);
		Assert.Equal ("back", Music.clip.name);
		// The arrow has been launched above 2.15, the height it rests at on the title.
		Assert.True (Arrow.position.y > 2.15f);
	}

	[Fact]
	public void HoldingClimbsAndTiltsUpAndReleasingFallsAndTiltsDown ()
	{
		StartRound ();
		Run ("frames 20", "send touchController OnMouseDown", "frames 40");
		float high = Arrow.position.y;
		// Angles wrap, so 1 to 75 degrees is a tilt up and 285 to 359 is a tilt down, with 285
		// equal to -75.
		Assert.InRange (Arrow.eulerAngles.z, 1f, 75f);
		Run ("send touchController OnMouseUp", "frames 60");
		Assert.True (Arrow.position.y < high);
		Assert.InRange (Arrow.eulerAngles.z, 285f, 359f);
	}

	[Fact]
	public void TiltIsClampedAt75And285Degrees ()
	{
		StartRound ();
		// Each pair is a velocity and the tilt expected after one frame. vY is set one frame of G
		// times deltaTime short of that velocity. 0.17 and 0.3 both stop at 75 and their negatives
		// at 285, showing the clamp. 0.05 gives 33.9 and -0.05 gives 326.1, which is 360 - 33.9.
		foreach (float[] tilt in new[] { new[] { 0.17f, 75f }, new[] { 0.3f, 75f }, new[] { 0.05f, 33.9f }, new[] { -0.17f, 285f }, new[] { -0.3f, 285f }, new[] { -0.05f, 326.1f } }) {
			touchController.vY = tilt [0] - touchController.G * Time.deltaTime;
			Run ("frames 1");
			Assert.Equal (tilt [1], Arrow.eulerAngles.z, 0.1f);
		}
	}

	[Fact]
	public void PressSwitchesGravityOnlyDuringPlay ()
	{
		Runner.Start ("arrow", false);
		Run ("send touchController OnMouseDown");
		// Before a round a press leaves the falling gravity in place: -0.85 × 0.185 = -0.15725.
		Assert.Equal (-0.15725f, touchController.G);
		StartRound ();
		touchController.vY = 0.1f;
		Run ("send touchController OnMouseDown");
		// During play a press sets the climbing gravity, 1.15 × 0.185 = 0.21275, and a release
		// restores the falling value.
		Assert.Equal (1.15f * 0.185f, touchController.G);
		Run ("send touchController OnMouseUp");
		Assert.Equal (-0.85f * 0.185f, touchController.G);
	}

	[Fact]
	public void TheWorldScrollsLeapfrogsAndBringsBlocks ()
	{
		StartRound ();
		// Right after the intro no block has been spawned yet.
		Assert.Null (Obj ("block(Clone)"));
		float back2 = Obj ("back2").transform.position.x;
		Steer (1f, 80);
		// After 80 frames the far background has leapfrogged to the right, a block has come in at
		// x 3 to 4, and the water has scrolled left.
		Assert.True (Obj ("back2").transform.position.x > back2);
		Assert.InRange (Obj ("block(Clone)").transform.position.x, 3f, 4f);
		Assert.True (Obj ("water1").transform.position.x < 0f);
	}

	[Fact]
	public void AnAppleHitScoresAndExplodes ()
	{
		StartRound ();
		// Steps one frame at a time so that it stops on the frame the first point is scored,
		// giving up after 200 frames.
		for (int i = 0; i < 200 && backgroundMove.score == 0; i++)
			Steer (1.3f, 1);
		Transform apple = Obj ("block(Clone)").transform.FindChild ("apple");
		Assert.Equal (1, backgroundMove.score);
		Assert.Equal ("1", Get<tk2dTextMesh> ("game/hud/score").text);
		Assert.NotNull (apple.FindChild ("badApple(Clone)"));
		Assert.NotNull (apple.FindChild ("appleExplode(Clone)"));
		// Alpha 0 hides the apple sprite while its explosion plays.
		Assert.Equal (0f, apple.GetComponent<tk2dSprite> ().color.a);
		Steer (1.3f, 30);
		// Thirty more frames remove the apple, and the round keeps going.
		Assert.True (apple == null);
		Assert.True (backgroundMove.isGaming);
	}

	[Theory]
	[InlineData (0f)]
	[InlineData (-1.8f)]
	[InlineData (3.5f)]
	[InlineData (float.NaN)]
	public void AHitOnAPersonOrTheGroundAMissedAppleOrTheLimitEndsTheRound (float offset)
	{
		Prefs ("score0=9", "score1=4", "score2=0");
		StartRound ();
		// Each offset ends the round in one of the ways the test name lists; NaN never presses, so
		// the arrow just falls.
		Steer (offset);
		Run ("frames 70");
		Assert.True (Obj ("gameOver").activeSelf);
		// The board shows this round's 0 first, then the three stored scores unchanged.
		Assert.Equal (new[] { "0", "9", "4", "0" }, Array.ConvertAll (Obj ("gameOver").GetComponent<gameOverShow> ().scores, t => t.text));
		Assert.Equal ("lose", Music.clip.name);
	}

	[Fact]
	public void APersonHitFallsBeforeTheBoardShows ()
	{
		StartRound ();
		Steer (0f);
		Transform block = Obj ("block(Clone)").transform, human = block.FindChild ("human");
		Assert.Equal ("die", Get<tk2dSpriteAnimator> ("arrow").CurrentClip.name);
		// The person is shown falling through 57 frames after the hit, and the board appears
		// within the next two.
		Run ("frames 57");
		Assert.True (human.position.y < block.position.y - 2f);
		Assert.False (Obj ("gameOver").activeSelf);
		Run ("frames 2");
		Assert.True (Obj ("gameOver").activeSelf);
	}

	[Fact]
	public void ANewScoreTakesItsPlaceInTheTopThreeAndShiftsTheRestDown ()
	{
		Prefs ("score0=5", "score1=3", "score2=1");
		Runner.Start ("arrow", false);
		// Starting from 5, 3, 1: a score of 7 gives 7, 5, 3 and 6 gives 7, 6, 5. A 5 that only
		// ties the third place leaves 7, 6, 5, and a 2 changes nothing. best1 always shows the top
		// score.
		foreach (int[] round in new[] { new[] { 7, 7, 5, 3 }, new[] { 6, 7, 6, 5 }, new[] { 5, 7, 6, 5 }, new[] { 2, 7, 6, 5 } }) {
			backgroundMove.score = round [0];
			Run ("send background1 endGame");
			Assert.Equal (new[] { round [1], round [2], round [3] }, new[] { PlayerPrefs.GetInt ("score0"), PlayerPrefs.GetInt ("score1"), PlayerPrefs.GetInt ("score2") });
			Assert.Equal (round [1].ToString (), Get<tk2dTextMesh> ("best1").text);
		}
	}

	[Fact]
	public void PauseButtonFreezesTheRoundAndResumesIt ()
	{
		StartRound ();
		Run ("send pauseButton OnClick");
		Assert.True (Obj ("pause").activeSelf);
		Assert.False (Music.isPlaying);
		float x = Obj ("background1").transform.position.x;
		Run ("frames 30");
		// Thirty paused frames leave the background where it was.
		Assert.Equal (x, Obj ("background1").transform.position.x);
		Run ("key Escape", "frames 1");
		// The back key does not close the pause screen; only the button does.
		Assert.True (Obj ("pause").activeSelf);
		Run ("send pauseButton OnClick", "frames 1");
		Assert.False (Obj ("pause").activeSelf);
		Assert.True (Music.isPlaying);
		Assert.True (Obj ("background1").transform.position.x < x);
	}

	[Fact]
	public void BackKeyIsIgnoredInTheIntroEndsPlayAndQuitsFromTheTitle ()
	{
		Runner.Start ("arrow", false);
		// At frame 40 the intro is still running, so this Escape is ignored. After 40 more frames
		// play has begun, so the next Escape returns to the title and puts the arrow back at its
		// resting place. A third Escape quits.
		Run ("send startButton OnClick", "send tap OnMouseUp", "frames 40", "key Escape", "frames 1");
		Assert.False (Obj ("title").activeSelf);
		Run ("frames 40", "key Escape", "frames 1");
		Assert.True (Obj ("title").activeSelf);
		Assert.False (Obj ("gameOver").activeSelf);
		Assert.Equal (new Vector3 (-1.1f, 2.15f, 1.1f), Arrow.position);
		Run ("key Escape", "frames 1");
		Assert.True (Engine.Quitting);
	}

	[Fact]
	public void FromTheBoardBackGoesToTheTitleAndRestartPlaysAgain ()
	{
		StartRound ();
		Steer (float.NaN);
		// Forty frames let the board appear. Restart goes through the help screen, and a tap there
		// starts the next round.
		Run ("frames 40", "send restartButton OnClick");
		Assert.True (Obj ("help").activeSelf);
		Assert.False (Obj ("gameOver").activeSelf);
		Run ("send tap OnMouseUp", "frames 70");
		Assert.True (backgroundMove.isGaming);
		Steer (float.NaN);
		Run ("frames 40", "send game/gameOver/backButton OnClick");
		Assert.True (Obj ("title").activeSelf);
		Assert.False (Obj ("gameOver").activeSelf);
		Assert.Equal ("menu", Music.clip.name);
	}

	[Fact]
	public void ExitQuitsAndTheOtherButtonsDoAsWritten ()
	{
		Runner.Start ("arrow", false);
		Run ("send shareButton OnClick", "send inviteButton OnClick", "send topButton OnClick", "send fbButton OnClick");
		// The share, invite and top buttons each write one line to the captured console; the fb
		// button writes nothing.
		Assert.Equal ("shareButton\ninviteButton\ntopRecord\n", output.ToString ());
		Run ("send exitButton OnClick");
		Assert.True (Engine.Quitting);
	}
}
