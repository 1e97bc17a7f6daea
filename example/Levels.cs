/*
 * Builds each level's objects in code, pairing each level's name with a builder that makes them; a
 * pair's place in the list is the index Application.LoadLevel takes, so the order matters.
 * Engine.load clears the scene and then runs one builder. A builder adds a controller component
 * and fills its fields with objects from obj, button and text. Zombie and blood templates are
 * taken out of the scene, so only copies made from them run and are shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The levels, built in code as their scenes would hold them, in the build's order: level 0 "Home",
/// "HowTo", "Play" (the drawing game, whose scripts are not part of this project), "BeatHome" and
/// "BeatPlay". Buttons are objects with ClickOBJ aimed at the method the button calls.
/// </summary>
public static class Levels {
	public static List<KeyValuePair<string, Action>> all()
	{
		return new List<KeyValuePair<string, Action>> {
			level("Home", home), level("HowTo", howTo), level("Play", () => { }), level("BeatHome", beatHome), level("BeatPlay", beatPlay)
		};
	}

	/// <summary>
	/// Every level gets a camera at z -10 before its own objects. Camera.main returns the first
	/// active camera in the scene, which is this one, and the tap command uses it to turn an
	/// object's place into a screen point.
	/// </summary>
	private static KeyValuePair<string, Action> level(string name, Action build)
	{
		return new KeyValuePair<string, Action>(name, () => {
			obj("Camera", null, true, 0, 0, -10).AddComponent<Camera>();
			build();
		});
	}

	private static void home()
	{
		GameObject menu = obj("HomeControl");
		HomeControl h = menu.AddComponent<HomeControl>();
		h._Loading = obj("Loading", null, false);
		h._ChooseLang = obj("ChooseLanguage", null, false);
		// The 0 and 1 reach pickALang as its argument, because button marks any parameter of 0 or
		// more as one to send.
		button("English", h._ChooseLang, menu, "pickALang", 0);
		button("TiengViet", h._ChooseLang, menu, "pickALang", 1);
		h._BTGroup = obj("Menu", null, false);
		button("Start", h._BTGroup, menu, "clickStartGame");
		button("Tutorial", h._BTGroup, menu, "showHowTo");
		button("Leaderboards", h._BTGroup, menu, "clickLeader");
		button("Achievements", h._BTGroup, menu, "clickAchi");
		button("BeatMode", h._BTGroup, menu, "clickBeat");
		h._btOPT = button("OptionsButton", null, menu, "showOptions");
		h._Options = obj("Options", null, false);
		button("OptionEnglish", h._Options, menu, "pickALang", 0);
		button("OptionTiengViet", h._Options, menu, "pickALang", 1);
		h._Difficulty = obj("Difficulty", null, false);
		button("Easy", h._Difficulty, menu, "clickDiffi", 0);
		button("Hard", h._Difficulty, menu, "clickDiffi", 1);
		button("Hell", h._Difficulty, menu, "clickDiffi", 2);
		h.zomModel = obj("ZombieModel", null, false);
		h.zomModel.AddComponent<Renderer>();
		h.zomModel.AddComponent<AnimatedTextures>();
		GameObject label = obj("Label");
		label.AddComponent<GUIText>().text = "ZOMBIE";
		label.AddComponent<GUIText_Color>().labelColor = new Color(0.8f, 0.1f, 0.1f, 1);
		h._AD = obj("AdBanner").AddComponent<homeBanner>();
		h.ldb = obj("PlayGames").AddComponent<LDBandACHI>();
	}

	private static void howTo()
	{
		GameObject tutorial = obj("HowTo");
		HowTo h = tutorial.AddComponent<HowTo>();
		h._Loading = obj("Loading", null, false);
		h._TuTo0 = obj("Hint1", null, false);
		h._TuTo1 = obj("Hint2", null, false);
		h._HT = new GameObject[] { obj("Page1", null, false), obj("Page2", null, false), obj("Page3", null, false) };
		h.title = text("Title", null);
		button("Next", null, tutorial, "clickNext");
		// The gesture is a child of the first page, at world (0, 1, 0), so it is active and
		// updated only while that page is shown.
		GameObject gesture = obj("Gesture", h._HT[0], true, 0, 1, 0);
		gesture.AddComponent<LineRenderer>();
		gesture.AddComponent<EDraw>();
	}

	private static void beatHome()
	{
		GameObject list = obj("BeatHome");
		BP_Home h = list.AddComponent<BP_Home>();
		h._Loading = obj("Loading", null, false);
		h._theList = obj("SongList", null, false);
		h._Download = obj("Download", null, false);
		h.dStatus = text("Status", h._Download);
		// The screen listing prints this bar's sizeDelta.x in brackets as its width.
		h.dProgress = obj("Bar", h._Download).AddComponent<RectTransform>();
		h.dClose = button("Close", h._Download, list, "checkTheList");
		h.songItems = new GameObject[9];
		for(int s = 0; s < h.songItems.Length; s++)
		{
			h.songItems[s] = button("Song" + s, h._theList, null, "pickMe");
			// The slot does not exist until button returns it, so button is given a null target
			// and the target is set here to the slot itself; pickMe then reaches this slot's
			// BP_Item.
			h.songItems[s].GetComponent<ClickOBJ>().tgmsg = h.songItems[s];
			h.songItems[s].AddComponent<Image>();
			BP_Item item = h.songItems[s].AddComponent<BP_Item>();
			item.songName = text("Name" + s, h.songItems[s], "Song " + (s + 1));
			item.dIcon = obj("DownloadIcon" + s, h.songItems[s]).AddComponent<Image>();
			item.dsColor = new Color[] { new Color(0.5f, 0.5f, 0.5f, 1), new Color(1, 1, 1, 1) };
			item.hControl = h;
		}
	}

	private static void beatPlay()
	{
		GameObject control = obj("BeatControl");
		BP_Control b = control.AddComponent<BP_Control>();
		BP_Preload p = control.AddComponent<BP_Preload>();
		BP_SongName n = control.AddComponent<BP_SongName>();
		control.AddComponent<AudioSource>();
		b._Pregame = obj("Pregame", null, false);
		button("Play", b._Pregame, control, "clickStart");
		b._PreExam = obj("TapTheZombies", null, false);
		b._Loading = obj("Loading", null, false);
		b._ContainPad = obj("Pads");
		b._ContainTap = obj("Taps");
		b._ContainZom = obj("Zombies");
		b._PlayUI = obj("PlayUI", null, false);
		b.progress = obj("Progress", b._PlayUI).AddComponent<RectTransform>();
		b._Pause = obj("Pause", null, false);
		button("Resume", b._Pause, control, "onResume");
		b._ContainStar = obj("Stars", null, false);
		b.theStars = new GameObject[] { obj("Star1", b._ContainStar, false), obj("Star2", b._ContainStar, false), obj("Star3", b._ContainStar, false) };
		b._GameOver = obj("GameOver", null, false);
		b.txtScore = text("Score", b._GameOver);
		b.txtBest = text("Best", b._GameOver);
		button("Retry", b._GameOver, control, "clickRetry");
		button("Quit", b._GameOver, control, "clickQuit");
		n.UIName = obj("SongTitle", null, false);
		n.txtName = text("SongName", n.UIName);
		p._ContainPool = obj("Pool");
		// Zombies start firstOrbPosi / timeToReachOrb = 5 units a second, and reach the pads at z = -padZ.
		p.delayToStart = 2;
		p.timeToReachOrb = 2;
		p.firstOrbPosi = 10;
		p.padZ = 0;
		GameObject blood = prefab("Blood");
		string[] lane = { "Left", "Middle", "Right" };
		for(int l = 0; l < 3; l++)
		{
			// Lanes are 1.3 apart: l = 0, 1, 2 gives x -1.3, 0 and 1.3. Each pad is 1.2 wide,
			// which leaves a 0.1 gap between neighbouring pads.
			GameObject pad = obj("Pad" + lane[l], b._ContainPad, true, -1.3f + 1.3f * l, 0, -p.padZ);
			pad.AddComponent<BoxCollider>().size = new Vector3(1.2f, 1, 1);
			BP_Pad bp = pad.AddComponent<BP_Pad>();
			bp.bloodFX = blood;
			bp.bControl = b;
			// Each tap zone sits 3 units below its pad at the same x. The zones are 1.3 wide, so
			// they meet edge to edge, and Physics2D.OverlapPoint finds the zone under a touch.
			GameObject tap = obj("Tap" + lane[l], b._ContainTap, true, -1.3f + 1.3f * l, -3, 0);
			tap.AddComponent<BoxCollider2D>().size = new Vector2(1.3f, 2);
			tap.AddComponent<BP_Tap>().myPad = bp;
		}
		p.theZom = new GameObject[] { zombie("ZombieA"), zombie("ZombieB") };
	}

	private static GameObject zombie(string name)
	{
		GameObject z = prefab(name);
		z.tag = "Zombie";
		z.AddComponent<BoxCollider>().size = new Vector3(0.6f, 1, 0.6f);
		Animation a = z.AddComponent<Animation>();
		a.AddClip(new AnimationClip(), "run");
		a.AddClip(new AnimationClip(), CommonStats.animFall[0]);
		BP_Zom bz = z.AddComponent<BP_Zom>();
		bz.myBodyRender = z.AddComponent<Renderer>();
		bz.myTexture = new Texture[] { new Texture { name = name + "Skin1" }, new Texture { name = name + "Skin2" } };
		return z;
	}

	// An asset, not an object of the level.
	private static GameObject prefab(string name)
	{
		GameObject g = new GameObject(name);
		// The constructor has already added the object to the scene. Removing it keeps the
		// template out of frames, trigger checks, find and the screen listing, while Instantiate
		// can still copy it back in.
		Engine.scene.Remove(g);
		return g;
	}

	private static GameObject obj(string name, GameObject parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = new GameObject(name);
		// The parent is set before the position, and position takes world coordinates, so x, y and
		// z are world values even under a moved parent.
		g.transform.parent = parent == null ? null : parent.transform;
		g.transform.position = new Vector3(x, y, z);
		// An inactive object, and everything under it, gets no Awake, Start or Update and cannot
		// be found or listed until a script activates it.
		g.SetActive(active);
		return g;
	}

	private static GameObject button(string name, GameObject parent, GameObject target, string message, int parameter = -1)
	{
		GameObject b = obj(name, parent);
		ClickOBJ click = b.AddComponent<ClickOBJ>();
		click.tgmsg = target;
		click.theMSG = message;
		click.attachPara = parameter;
		// The default -1 marks a button with no argument. The test is >= 0, so a parameter of 0
		// still counts as an argument.
		click.havePara = parameter >= 0;
		return b;
	}

	private static Text text(string name, GameObject parent, string value = "")
	{
		GameObject g = obj(name, parent);
		g.AddComponent<RectTransform>();
		Text t = g.AddComponent<Text>();
		t.text = value;
		return t;
	}
}
