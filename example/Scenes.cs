// The scenes, built as their scene files would be: objects, components, wiring, prefabs under an
// inactive holder, placeholder art and clips. Positions are placeholders; names are what the
// scripts look up.
using UnityEngine;

/// <summary>
/// Register maps each scene name to a builder method. Engine.Load runs that method while its
/// building flag is set, so components added here are not woken until the whole scene is wired.
/// Small helpers create a named object under a parent at a local offset, and attach colliders,
/// one-clip animators, sprites, text meshes and clips. The builders then fill the scripts' public
/// fields by hand. Prefabs sit under an inactive root, so they never wake and serve only as
/// templates that Instantiate copies.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Register must follow Engine.Reset, which empties the scene table. A name registered twice
	/// keeps its last builder.
	/// </summary>
	public static void Register ()
	{
		Engine.RegisterScene ("arrow", Arrow);
		Engine.RegisterScene ("InitialScene", InitialScene);
		Engine.RegisterScene ("MainScene", MainScene);
		Engine.RegisterScene ("EndScene", EndScene);
		Engine.RegisterScene ("demo", Demo);
	}

	/// <summary>
	/// The parent is set before the offset, so x and y are local to the parent. SetActive here only
	/// flips the flag, because Reactivate skips OnEnable and OnDisable while a scene is building.
	/// </summary>
	static GameObject Obj (string name, GameObject parent, float x = 0f, float y = 0f, bool active = true)
	{
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3 (x, y);
		go.SetActive (active);
		return go;
	}

	static Collider Col (GameObject go, float radius)
	{
		Collider c = go.AddComponent<Collider> ();
		c.radius = radius;
		return c;
	}

	/// <summary>
	/// Builds one clip with the given name and length; auto sets playAutomatically.
	/// </summary>
	static tk2dSpriteAnimator Anim (GameObject go, string clip, float length, bool auto = false)
	{
		tk2dSpriteAnimator a = go.AddComponent<tk2dSpriteAnimator> ();
		a.clips = new[] { new tk2dSpriteAnimationClip { name = clip, length = length } };
		a.playAutomatically = auto;
		return a;
	}

	/// <summary>
	/// The collection lists the given names in the order given.
	/// </summary>
	static tk2dSprite Sprite (GameObject go, params string[] names)
	{
		tk2dSprite s = go.AddComponent<tk2dSprite> ();
		s.Collection = new tk2dSpriteCollectionData (names);
		return s;
	}

	static tk2dTextMesh Text (GameObject go)
	{
		return go.AddComponent<tk2dTextMesh> ();
	}

	static AudioClip Clip (string name)
	{
		return new AudioClip (name);
	}

	static void Arrow ()
	{
		GameObject game = Obj ("game", null);
		game.AddComponent<keyListener> ();
		// Nothing under this inactive root wakes at load. Instantiate copies a prefab out as a new
		// root at the prefab's world position, so a block clone appears at x 4. It is active,
		// since block's own flag is on.
		GameObject prefabs = Obj ("prefabs", null, active: false);
		GameObject title = Obj ("title", game);
		GameObject help = Obj ("help", game, active: false);
		GameObject pause = Obj ("pause", game, active: false);
		GameObject hud = Obj ("hud", game);
		GameObject gameOver = Obj ("gameOver", game, active: false);
		GameObject background1 = Obj ("background1", game);
		GameObject background2 = Obj ("background2", game, 0f, -3.95f);
		GameObject arrow = Obj ("arrow", game, -1.1f, 2.15f);
		GameObject touch = Obj ("touchController", Obj ("tk2dCamera", game));

		// Every button shares the same three references, so any button's script can reach the
		// help, background and pause panels.
		System.Func<string, GameObject, GameObject> button = (name, parent) => {
			GameObject b = Obj (name, parent);
			buttonClicked bc = b.AddComponent<buttonClicked> ();
			bc.help = help;
			bc.background = background1;
			bc.pause = pause;
			return b;
		};
		foreach (string name in new[] { "startButton", "helpButton", "musicButton", "exitButton", "topButton", "inviteButton", "shareButton", "fbButton" })
			button (name, title);
		// Must come after the loop that made musicButton, because FindChild only finds existing
		// direct children.
		GameObject musicGraphic = Obj ("ButtonGraphic", title.transform.FindChild ("musicButton").gameObject);
		musicGraphic.AddComponent<tk2dSlicedSprite> ().Collection = new tk2dSpriteCollectionData ("musicOn", "musicOff");
		// Two objects are named backButton, and two are named score. A send by bare name reaches
		// the first active one in the object list, so a path such as game/gameOver/backButton
		// picks the other.
		button ("backButton", pause);
		button ("pauseButton", hud);
		button ("restartButton", gameOver);
		button ("backButton", gameOver);

		// A block is a human, an apple on top and a ground below it. Both the block and the human
		// carry autoDelete.
		GameObject block = Obj ("block", prefabs, 4f);
		block.AddComponent<autoDelete> ();
		GameObject human = Obj ("human", block);
		Anim (human, "die", 0.5f);
		human.AddComponent<autoDelete> ();
		Col (human, 0.6f);
		GameObject apple = Obj ("apple", block, 0f, 1.2f);
		Sprite (apple, "apple");
		apple.AddComponent<CapsuleCollider> ().radius = 0.25f;
		GameObject ground = Obj ("ground", block, 0f, -2.2f);
		Col (ground, 1.2f);
		// The check points at the ground in the same block, and Instantiate remaps references
		// inside the copied tree. So each block clone's apple sees that clone's own ground.
		apple.AddComponent<appleCheck> ().groundUtil = ground;
		GameObject stone = Obj ("stone", prefabs);
		stone.AddComponent<autoDelete> ();
		Anim (Obj ("shooter", stone), "shoot", 0.5f);
		GameObject badApple = Obj ("badApple", prefabs);
		Anim (badApple, "bad", 0.5f, true);
		GameObject explode = Obj ("appleExplode", prefabs);
		Anim (explode, "explode", 0.5f, true);

		// The tap target lives inside help, which starts inactive, so clickHelp wakes only once
		// help is switched on.
		GameObject tap = Obj ("tap", help, 3f);
		Col (tap, 0.5f);
		clickHelp ch = tap.AddComponent<clickHelp> ();
		ch.background = background1;
		ch.title = title;
		ch.stonePre = stone;
		ch.enter = Clip ("enter");
		Sprite (Obj ("hint", help, 0f, 1f), "hint").gameObject.AddComponent<fadeInAndFadeOut> ();

		gameOverShow show = gameOver.AddComponent<gameOverShow> ();
		// The array holds the current score's text first, then the three best entries, in that
		// order.
		show.scores = new[] { Text (Obj ("score", gameOver)), Text (Obj ("best1", gameOver)), Text (Obj ("best2", gameOver)), Text (Obj ("best3", gameOver)) };
		show.scoreBoard = Obj ("scoreBoard", gameOver);

		backgroundMove bm = background1.AddComponent<backgroundMove> ();
		// back1 starts 7.68 to the right of back2, just as water2 starts 6.4 to the right of
		// water1.
		bm.back1 = Obj ("back1", background1, 7.68f);
		bm.back2 = Obj ("back2", background1);
		bm.objects = new[] { gameOver, null, null, arrow, hud, background2, touch };
		bm.root = background1;
		bm.blockPrefab = block;
		bm.scoreText = Text (Obj ("score", hud));
		bm.loseMusic = Clip ("lose");

		waterMove wm = background2.AddComponent<waterMove> ();
		wm.water1 = Obj ("water1", background2);
		wm.water2 = Obj ("water2", background2, 6.4f);

		Sprite (arrow, "arrow", "arrowDead");
		Anim (arrow, "die", 0.5f);
		shotSomething shot = arrow.AddComponent<shotSomething> ();
		shot.background = background1;
		shot.badApplePre = badApple;
		shot.appleExplorePre = explode;
		shot.shotSound = Clip ("shot");
		shot.hitSound = Clip ("hit");
		Col (arrow, 0.3f);

		touchController tc = touch.AddComponent<touchController> ();
		tc.arrow = arrow;
		tc.backMusic = Clip ("back");

		// Two limits sit at the arrow's x, at y 4.2 and -4.2. The sign picks the name, so 4.2
		// gives limitTop.
		foreach (float y in new[] { 4.2f, -4.2f }) {
			GameObject limit = Obj (y > 0 ? "limitTop" : "limitBottom", game, -1.1f, y);
			limit.AddComponent<limitController> ().background = background1;
			Col (limit, 0.5f);
		}

		GameObject music = Obj ("music", game);
		music.AddComponent<AudioSource> ();
		musicController mc = music.AddComponent<musicController> ();
		mc.musicButtonGraphic = musicGraphic;
		mc.menuMusic = Clip ("menu");
		mc.title = title;
	}

	static void InitialScene ()
	{
		// Sg is built as a root because Load only spares kept roots, which lets DontDestroyOnLoad
		// carry it across later loads.
		Sg sg = Obj ("Sg", null).AddComponent<Sg> ();
		sg.Title = Clip ("Title");
		sg.Enter = Clip ("Enter");
		sg.InGame = Clip ("InGame");
		sg.Fire = Clip ("Fire");
		sg.Roll = Clip ("Roll");
		sg.Hit2 = Clip ("Hit2");
		sg.Hit3 = Clip ("Hit3");
		Obj ("EasySDK", null).AddComponent<EasySDK> ().shareimg = new Texture2D (8, 8);

		GameObject menu = Obj ("Menu", null);
		BtControl bt = menu.AddComponent<BtControl> ();
		bt.TM = Text (Obj ("TM", menu, -10f, 5f));
		bt.TM2 = Text (Obj ("TM2", menu, 10f, 5f));
		bt.Normal_pic = Obj ("Normal_pic", menu, -10f).AddComponent<tk2dSlicedSprite> ();
		bt.Super_pic = Obj ("Super_pic", menu, 10f).AddComponent<tk2dSlicedSprite> ();
		// The shade starts inactive and carries a Renderer, so a script can fade its material
		// colour. Bt_Q2 and M_Q2 are built the same way.
		bt.I_Q1 = Obj ("I_Q1", menu, active: false);
		bt.I_Q1.AddComponent<Renderer> ();
		bt.B1 = Obj ("B1", menu).transform;
		bt.B2 = Obj ("B2", menu, 48.7f).transform;
	}

	static void MainScene ()
	{
		// Both mode roots start inactive, so their scripts wake only when one root is switched on.
		// SpecialScript gets both.
		GameObject prefabs = Obj ("prefabs", null, active: false);
		SpecialScript special = Obj ("SpecialScript", null).AddComponent<SpecialScript> ();
		GameObject sc1 = special.Sc1 = Obj ("Sc1", null, active: false);
		GameObject sc2 = special.Sc2 = Obj ("Sc2", null, active: false);

		GameObject tip = Obj ("Tip", null);
		// TipCtrl receives the Tip object's own transform.
		tip.AddComponent<TipCtrl> ().Tip = tip.transform;
		Col (tip, 2f);
		Obj ("Arrow_L", tip, -13f).AddComponent<ArrowAnim> ();
		Obj ("Arrow_R", tip, 13f).AddComponent<ArrowAnim> ();

		CloudController cloud = Obj ("Cloud", null).AddComponent<CloudController> ();
		// Cloud prefabs are inactive themselves as well as under the holder, so their clones start
		// inactive.
		cloud.Prefab1 = Sprite (Obj ("Cloud1", prefabs, active: false), "cloud1");
		cloud.Prefab2 = Sprite (Obj ("Cloud2", prefabs, active: false), "cloud2");
		GameObject lighting = Obj ("Lighting", null);
		LightingController lc = lighting.AddComponent<LightingController> ();
		lc.L1 = Sprite (Obj ("L1", lighting, -8f, 25f, false), "lightning1");
		lc.L2 = Sprite (Obj ("L2", lighting, 8f, 25f, false), "lightning2");

		// Mode 1: ten pins dodge the balls.
		SceneCotroller scene = sc1.AddComponent<SceneCotroller> ();
		// The out arguments write straight into the controller's fields.
		Enemies (sc1, out scene.Enemy1, out scene.Enemy2, out scene.Enemy3, out scene.Enemy4, out scene.Fire);
		// The field takes the animator, not the object. Instantiate of a component still copies
		// its whole object and returns the copied animator.
		scene.Prefab = Ball ("Ball_Anim2", prefabs, 12.5f).GetComponent<tk2dSpriteAnimator> ();
		scene.Ball = Obj ("Ball", sc1).transform;
		scene.TM = Text (Obj ("TM", sc1, 0f, 30f));

		GameObject group = Obj ("G", sc1);
		PlayerController player = group.AddComponent<PlayerController> ();
		NumberOfG count = group.AddComponent<NumberOfG> ();
		// Ten pin spots form rows of one, two, three and four, each row 3 lower than the one
		// above. The x step within a row is 7, so row three is at x -7, 0 and 7, y -26.
		float[,] at = { { 0f, -20f }, { -3.5f, -23f }, { 3.5f, -23f }, { -7f, -26f }, { 0f, -26f }, { 7f, -26f },
			{ -10.5f, -29f }, { -3.5f, -29f }, { 3.5f, -29f }, { 10.5f, -29f } };
		tk2dSprite[] pins = new tk2dSprite[10];
		for (int i = 0; i < 10; i++) {
			// Pins are named G1 to G10 in the order of the table.
			GameObject pin = Obj ("G" + (i + 1), group, at [i, 0], at [i, 1]);
			pins [i] = Sprite (pin, "G");
			Col (pin, 1.2f);
			pin.AddComponent<Renderer> ();
			GEventController ge = pin.AddComponent<GEventController> ();
			// Crack and G_Anim are marked to play automatically; Sweat is not.
			ge.Crack = Anim (Obj ("Crack", pin, active: false), "Crack", 0.5f, true);
			ge.G_Anim = Anim (Obj ("G_Anim", pin, active: false), "G", 0.5f, true);
			ge.Sweat = Anim (Obj ("Sweat", pin, active: false), "Sweat", 0.8f);
		}
		// Both scripts get the same ten sprites, so a change to a pin is seen by each.
		player.G1 = count.G1 = pins [0];
		player.G2 = count.G2 = pins [1];
		player.G3 = count.G3 = pins [2];
		player.G4 = count.G4 = pins [3];
		player.G5 = count.G5 = pins [4];
		player.G6 = count.G6 = pins [5];
		player.G7 = count.G7 = pins [6];
		player.G8 = count.G8 = pins [7];
		player.G9 = count.G9 = pins [8];
		player.G10 = count.G10 = pins [9];

		GameObject groundObj = Obj ("Ground", sc1, 0f, -32f);
		GroundController ground = groundObj.AddComponent<GroundController> ();
		ground.Ground1 = Sprite (Obj ("Ground1", groundObj), "ground1");
		// Only Ground1 starts active.
		ground.Ground2 = Sprite (Obj ("Ground2", groundObj, active: false), "ground2");
		ground.Ground3 = Sprite (Obj ("Ground3", groundObj, active: false), "ground3");
		GameObject light = Obj ("Light", sc1, 0f, 20f);
		Sprite (light, "light");
		light.AddComponent<LightConroller> ();
		Buttons (sc1);

		// Mode 2: one pin, K.
		Bt_SceneController bt = sc2.AddComponent<Bt_SceneController> ();
		Enemies (sc2, out bt.Enemy1, out bt.Enemy2, out bt.Enemy3, out bt.Enemy4, out bt.Fire);
		bt.TM = Text (Obj ("TM", sc2, 0f, 30f));
		GameObject ballPrefab = Ball ("Bt_Ball", prefabs, 12f);
		// Bt_Ball gets a MeshCollider here, while Ball gives a plain Collider only to Ball_Anim2.
		ballPrefab.AddComponent<MeshCollider> ().radius = 1.5f;
		// BallController clones this prefab ten times in its Start.
		Obj ("BallController", sc2).AddComponent<BallController> ().Prefab = ballPrefab.GetComponent<tk2dSpriteAnimator> ();
		GameObject k = Obj ("K", sc2, 0f, -25f);
		Sprite (k, "K");
		Col (k, 1.5f);
		k.AddComponent<Renderer> ();
		KEventController ke = k.AddComponent<KEventController> ();
		ke.Crack = Anim (Obj ("Crack", k, active: false), "Crack", 0.5f, true);
		ke.K_Anim = Anim (Obj ("K_Anim", k, active: false), "K", 0.5f, true);
		ke.Sweat = Anim (Obj ("Sweat", k, active: false), "Sweat", 0.8f);
		k.AddComponent<PlayerControl> ();
		// The limit bars sit at x -22 and 22, level with K at y -25.
		Col (Obj ("Limit_Bar_L", sc2, -22f, -25f), 1f);
		Col (Obj ("Limit_Bar_R", sc2, 22f, -25f), 1f);
		Obj ("LightController", sc2, 0f, 20f).AddComponent<LightController> ().Prefab = Sprite (Obj ("Light", prefabs), "light");
		GameObject btButtons = Obj ("Bt_BtController", sc2);
		Bt_BtController bb = btButtons.AddComponent<Bt_BtController> ();
		bb.Bt_Q1 = Obj ("Bt_Q1", btButtons, 0f, 65f);
		bb.Bt_Q2 = Obj ("Bt_Q2", btButtons, active: false);
		bb.Bt_Q2.AddComponent<Renderer> ();
	}

	static void Enemies (GameObject parent, out tk2dSpriteAnimator e1, out tk2dSpriteAnimator e2, out tk2dSpriteAnimator e3, out tk2dSpriteAnimator e4, out tk2dSpriteAnimator fire)
	{
		// Four throwers stand 4 apart at y 14, with the fire below them, all built inactive.
		e1 = Anim (Obj ("Enemy1", parent, -6f, 14f, false), "Throw", 0.6f);
		e2 = Anim (Obj ("Enemy2", parent, -2f, 14f, false), "Throw", 0.6f);
		e3 = Anim (Obj ("Enemy3", parent, 2f, 14f, false), "Throw", 0.6f);
		e4 = Anim (Obj ("Enemy4", parent, 6f, 14f, false), "Throw", 0.6f);
		fire = Anim (Obj ("Fire", parent, 0f, 10f, false), "Fire", 1f);
	}

	// M_BtController with its pause panel at y 65 and its shade.
	static void Buttons (GameObject parent)
	{
		GameObject buttons = Obj ("M_BtController", parent);
		M_BtController mb = buttons.AddComponent<M_BtController> ();
		mb.M_Q1 = Obj ("M_Q1", buttons, 0f, 65f);
		mb.M_Q2 = Obj ("M_Q2", buttons, active: false);
		mb.M_Q2.AddComponent<Renderer> ();
	}

	static GameObject Ball (string name, GameObject prefabs, float y)
	{
		// Balls are built inactive, so their clones start inactive as well.
		GameObject ball = Obj (name, prefabs, 0f, y, false);
		Anim (ball, "Roll", 1f);
		Sprite (ball, "ball");
		if (name == "Ball_Anim2")
			Col (ball, 1.5f);
		return ball;
	}

	static void EndScene ()
	{
		GameObject prefabs = Obj ("prefabs", null, active: false);
		GameObject statObj = Obj ("Statistic", null);
		Statistic stat = statObj.AddComponent<Statistic> ();
		stat.Top1 = Text (Obj ("Top1", statObj, 0f, 10f));
		stat.Top2 = Text (Obj ("Top2", statObj, 0f, 6f));
		stat.Top3 = Text (Obj ("Top3", statObj, 0f, 2f));
		stat.Score = Text (Obj ("Score", statObj, 0f, 16f));
		// The record sprite starts inactive at 0.8 scale, and FWControl gets its transform.
		stat.Recoard = Sprite (Obj ("Recoard", statObj, 0f, 22f, false), "record");
		stat.Recoard.transform.localScale = new Vector3 (0.8f, 0.8f, 1f);
		FWControl fw = Obj ("FWControl", null).AddComponent<FWControl> ();
		fw.Prefab = Anim (Obj ("Firework", prefabs, active: false), "Firework", 1.5f);
		fw.Recoard = stat.Recoard.transform;
		// With a null parent, the button controller becomes a root of EndScene.
		Buttons (null);
	}

	static void Demo ()
	{
		Obj ("EasySDK", null).AddComponent<EasySDK> ().shareimg = new Texture2D (8, 8);
		// The demo scene holds only EasySDK and the Demo script.
		Obj ("Demo", null).AddComponent<Demo> ();
	}
}
