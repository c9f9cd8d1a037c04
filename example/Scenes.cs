// What Unity's scene files would hold: one builder per scene creates the objects, their tags, layers,
// colliders, prefabs and field values. Art and sound are blank placeholders: a Renderer with a plain
// Material, an AudioClip named after its field. The top of the screen is +z; taps look straight down.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	const int Touch = 9;	// the layer that the scripts' raycasts mask (512 = 1 << 9)

	/// <summary>
	/// Pairs each scene name with the builder that fills it; Host.Start calls this before
	/// Engine.Begin, and Main passes its first argument, TopLogo by default, as the name to begin
	/// with.
	/// </summary>
	public static void Register()
	{
		Engine.Register("TopLogo", TopLogo);
		Engine.Register("TopMenu", TopMenu);
		Engine.Register("DifficultySelect", DifficultySelect);
		Engine.Register("Tutorial", Tutorial);
		Engine.Register("Ranking", Ranking);
		Engine.Register("Loading", Loading);
		Engine.Register("MainStage", MainStage);
	}

	// The objects that live across scenes, whichever scene the run starts at.
	public static void Persistent()
	{
		// Only the ads object is passed to DontDestroyOnLoad here; GameSetting is built without
		// that mark.
		Obj("GameSetting").AddComponent<GameSetting>();
		GameObject ads = Obj("GoogleMobileAdsManager");
		ads.AddComponent<GoogleMobileAdsManager>();
		Object.DontDestroyOnLoad(ads);
	}

	/// <summary>
	/// The material takes the object's name, the tag is set only when given, and a square Collider
	/// of side size only when size is above 0, so Obj("Post", 0, -4, "Post", 1.5f) holds points
	/// within 0.75 of (0, -4).
	/// </summary>
	static GameObject Obj(string name, float x = 0, float z = 0, string tag = null, float size = 0, float y = 0)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		if (tag != null) go.tag = tag;
		go.AddComponent<Renderer>().sharedMaterial = new Material { name = name };
		if (size > 0) go.AddComponent<Collider>().size = new Vector3(size, 1, size);
		return go;
	}

	// A tappable object on the layer that the scripts mask.
	static GameObject Button(string name, float x, float z, string tag, float size, float y = 1)
	{
		GameObject go = Obj(name, x, z, tag, size, y);
		go.layer = Touch;
		return go;
	}

	static GameObject Inactive(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	/// <summary>
	/// Only activity follows the parent: the child keeps its own world position and counts as
	/// inactive through activeInHierarchy whenever the parent is.
	/// </summary>
	static GameObject Child(GameObject go, GameObject parent)
	{
		go.transform.parent = parent.transform;
		return go;
	}

	static T With<T>(GameObject go) where T : Component, new() => go.AddComponent<T>();

	static AudioClip Clip(string name) => new AudioClip { name = name };

	static TextMesh Text(string name, float x = 0, float z = 0) => With<TextMesh>(Obj(name, x, z));

	/// <summary>
	/// size defaults to 0, so the template gets no Collider unless one is asked for.
	/// </summary>
	static GameObject Prefab<T>(string name, float size = 0) where T : MonoBehaviour, new()
	{
		GameObject go = Obj(name, size: size);
		With<T>(go);
		return Engine.Prefab(go);
	}

	/// <summary>
	/// Tagged MainCamera so Camera.main finds it; its y of 10 is where ScreenPointToRay starts the
	/// downward tap rays. music becomes playOnAwake, which only TopMenu sets.
	/// </summary>
	static GameObject Camera(bool music = false)
	{
		GameObject cam = Obj("Main Camera", tag: "MainCamera", y: 10);
		With<Camera>(cam);
		With<AudioSource>(cam).playOnAwake = music;
		return cam;
	}

	static void Curtain() => With<BeginScene>(Obj("Curtain", y: 5));

	/// <summary>
	/// A fresh prefab on each call, so Tutorial, Ranking and the end door each get their own;
	/// TopMenu builds an inactive in-scene BlackScreen instead.
	/// </summary>
	static GameObject BlackScreen() => Prefab<NextSceneAnimation>("BlackScreen");

	static void TopLogo()
	{
		Camera();
		With<TopLogoFade>(Obj("Logo"));
		With<DestroyObject>(Obj("PrefabLoad2Scene"));
	}

	static void TopMenu()
	{
		// The camera holds both TouchObject and the music AudioSource, which SoundOption takes as
		// mainBgm.
		GameObject cam = Camera(music: true);
		TouchObject touch = With<TouchObject>(cam);
		// Both backgrounds sit at (0, 1) with the Stage1 icon but stay Untagged and have no
		// Collider; only the icon, size 2, can be found by tag and hit.
		GameObject[] bg = { Obj("Stage1Bg1", 0, 1), Obj("Stage1Bg2", 0, 1) };
		foreach (GameObject b in bg) With<ParticleEmitter>(b);
		touch.stageIconObj = new[] { Obj("Stage1", 0, 1, "Stage1", 2) };
		touch.stageIconBgObj = bg;
		touch.doorObj = Obj("Door", 0, 3.5f);
		// The BlackScreen starts inactive with NextSceneAnimation already on it, reachable only
		// through TouchObject's field.
		touch.BlackScreenObj = Inactive(Obj("BlackScreen", y: 5));
		With<NextSceneAnimation>(touch.BlackScreenObj);
		touch.startSound = Clip("startSound");
		touch.zoomSound = Clip("zoomSound");
		touch.nabePushSound = Clip("nabePushSound");
		touch.doorOpenSound = Clip("doorOpenSound");
		// These three and SoundOption have tags and colliders but stay on the default layer 0, off
		// the Touch layer.
		Obj("StageMilk", -2, -2, "StageMilk", 1.5f);
		Obj("StageXmas", 2, -2, "StageXmas", 1.5f);
		Obj("Post", 0, -4, "Post", 1.5f);
		GameObject soundButton = Obj("SoundOption", 2, 4, "SoundOption", 1);
		SoundOption sound = With<SoundOption>(soundButton);
		sound.text_mat = soundButton.renderer;
		sound.mainBgm = cam.audio;
		With<AroundBackScreen>(Obj("Background", y: -1)).rotetoSpeed = 5;
		Curtain();
	}

	static void DifficultySelect()
	{
		GameObject cam = Camera();
		DifficultySelect select = With<DifficultySelect>(cam);
		select.curryObj = Obj("Curry").transform;
		select.charaObj = Obj("Chara", 0, 3);
		// StartIcon reuses the tag Stage1; every Collider in this scene comes from a Button, so
		// all lie on the Touch layer that the scripts mask.
		select.startIconObj = Button("StartIcon", 0, -3, "Stage1", 1.5f);
		Button("CurryPlate", 0, 0, "Curry1", 3);
		select.leftArrowObj = Button("LeftArrow", -2.5f, 0, "LeftArrow", 1);
		select.rightArrowObj = Button("RightArrow", 2.5f, 0, "RightArrow", 1);
		select.rankingButtanObj = Button("Ranking", 2.5f, 4, "Ranking", 1);
		Button("Home", -2.5f, 4, "Home", 1);
		// Five each, at x = i - 3 for i = 1..5, so -2 to 2; icons at z 2 and peppers at 1.5.
		select.curryIconObj = Enumerable.Range(1, 5).Select(i => Obj("CurryIcon" + i, i - 3, 2)).ToArray();
		select.redPepperObj = Enumerable.Range(1, 5).Select(i => Obj("RedPepper" + i, i - 3, 1.5f)).ToArray();
		select.lockObj = Obj("Lock", 2, 2);
		select.spoonObj = Obj("Spoon", 1, -4).transform;
		select.charaTutorialObj = Obj("CharaTutorial", -1, 3);
		GameObject[] tutorials = Enumerable.Range(1, 4).Select(i => Inactive(Obj("Tutorial" + i, y: 3))).ToArray();
		foreach (GameObject t in tutorials)
		{
			StartAnimation animation = With<StartAnimation>(t);
			animation.isAValue = animation.isSize = true;
		}
		select.tutorial1Obj = tutorials[0];
		select.tutorial2Obj = tutorials[1];
		select.tutorial3Obj = tutorials[2];
		select.tutorial4Obj = tutorials[3];
		select.fadeOutObj = Inactive(Obj("FadeOut", y: 5));
		NextScene fade = With<NextScene>(select.fadeOutObj);
		fade.mushiObj = Obj("WalkingBug1", -4, -1).transform;
		fade.mushiObj2 = Obj("WalkingBug2", -5, -2).transform;
		select.DestroyEffect = Prefab<VanishObject>("DestroyEffect");
		select.MushiEki = Prefab<MushiEki>("MushiEki");
		select.currySlidSound = Clip("currySlidSound");
		select.curryStopSound = Clip("curryStopSound");
		select.spoonStopSound = Clip("spoonStopSound");
		select.startButtonSound = Clip("startButtonSound");
		select.mushiPushSound = Clip("mushiPushSound");
		Bug<MushiDrop>(-2.2f);
		Curtain();
	}

	// A bug that drops in and walks on the spot, tagged Mushi: squashing it leaves the scene.
	static void Bug<T>(float x) where T : MonoBehaviour, new()
	{
		GameObject bug = Button("Mushi", x, 6, "Mushi", 1, 0.5f);
		With<AudioSource>(bug);
		T drop = With<T>(bug);
		// Sets the two sound fields by name through reflection, so T needs public fields named
		// mushiDropSound and mushiLandingSound; without one, GetField gives null and SetValue
		// throws.
		typeof(T).GetField("mushiDropSound").SetValue(drop, Clip("mushiDropSound"));
		typeof(T).GetField("mushiLandingSound").SetValue(drop, Clip("mushiLandingSound"));
	}

	/// <summary>
	/// Tutorial and Ranking share this: a plain camera carrying BackMenu with its click sound,
	/// effect prefabs and its own BlackScreen prefab.
	/// </summary>
	static BackMenu Back()
	{
		BackMenu back = With<BackMenu>(Camera());
		back.theClip = Clip("theClip");
		back.DestroyEffect = Prefab<VanishObject>("DestroyEffect");
		back.MushiEki = Prefab<MushiEki>("MushiEki");
		back.blackScreenObj = BlackScreen();
		return back;
	}

	static void Tutorial()
	{
		BackMenu back = Back();
		// A 4×4 page at (0, 0.5) tagged Tutorial on the Touch layer; the four tutorialTex
		// materials are set on no renderer.
		back.tutorialObj = Button("TutorialPage", 0, 0.5f, "Tutorial", 4);
		back.tutorialTex1 = new Material { name = "tutorialTex1" };
		back.tutorialTex2 = new Material { name = "tutorialTex2" };
		back.tutorialTex3 = new Material { name = "tutorialTex3" };
		back.tutorialTex4 = new Material { name = "tutorialTex4" };
		back.pageNoText = Text("PageNo", 0, -2);
		back.textObj = Obj("TutorialText", 0, 4);
		back.sePageClik = Clip("sePageClik");
		// MushiDrop2 at x 2.6, where DifficultySelect and Ranking drop MushiDrop at -2.2.
		Bug<MushiDrop2>(2.6f);
	}

	static void Ranking()
	{
		Back();
		DisplayRanking ranking = With<DisplayRanking>(Obj("DisplayRanking"));
		// Ten lines down the screen in steps of 0.7: Rank1 at z 4 - 0.7 = 3.3, Rank10 at 4 - 7 =
		// -3.
		ranking.rankText = Enumerable.Range(1, 10).Select(i => Text("Rank" + i, 0, 4 - i * 0.7f)).ToArray();
		Bug<MushiDrop>(-2.2f);
	}

	static void Loading() => With<DataLoading>(Obj("Loading"));

	static void MainStage()
	{
		GameObject cam = Camera();
		TouchObjectAction touch = With<TouchObjectAction>(cam);
		touch.DestroyEffect = Prefab<VanishObject>("DestroyEffect");
		touch.MushiEki = Prefab<MushiEki>("MushiEki");
		touch.MozyaEki = Prefab<VanishObject>("MozyaEki");
		touch.mushiPushSound = Clip("mushiPushSound");
		touch.mushiMissSound = Clip("mushiMissSound");
		touch.mozyaTouchSound = Clip("mozyaTouchSound");
		touch.mozyaDieSound = Clip("mozyaDieSound");
		// The pause menu starts inactive and its three buttons are its children, so they follow it
		// through activeInHierarchy.
		touch.pauseObj = Inactive(Obj("PauseMenu", y: 3));
		Child(Button("Continue", 0, 1, "Continue", 2, 3), touch.pauseObj);
		Child(Button("BackToMenu", 0, 3, "BackToMenu", 1.4f, 3), touch.pauseObj);
		Child(Button("Retry", 0, -2, "Retry", 1.4f, 3), touch.pauseObj);
		Button("Clock", -2.3f, 4.3f, "Time", 1);
		Button("NabeSurpriseButton", 2.3f, 4.3f, "NabeSurprise", 1);

		GameObject generator = Obj("Generator", 0, 5.5f, y: 0.35f);
		FallObjectControl fall = With<FallObjectControl>(generator);
		fall.fallVegsObj = new[] { Item("Callot", "FCallot"), Item("Onion", "FOnion"), Item("Poteto", "FPoteto"), Item("Meet", "FMeet") };
		fall.fallKinokoObj = new[] { Item("Mashroom", "FMashroom") };
		// Goki is a Touch-layer Button so its copies can be tapped; with gravity off it moves only
		// by its own velocity, unlike the Items, which keep gravity.
		GameObject goki = Button("Goki", 0, 0, "FGoki", 0.6f, 0);
		With<Rigidbody>(goki).useGravity = false;
		With<MushiControl>(goki);
		fall.fallMushiObj = new[] { Engine.Prefab(goki).transform };
		// Three spawn points along z 5.5 at x -1.5, 0 and 1.5, the same columns as the targets
		// below.
		fall.kinokoF_point = new[] { -1.5f, 0, 1.5f }.Select(x => Obj("KinokoPoint", x, 5.5f).transform).ToArray();
		fall.kinokoF = Prefab<VanishObject>("KinokoTempest").transform;
		fall.kinokoF_Mozya = Prefab<VanishObject>("KinokoTempestMozya").transform;
		GameObject mozya = Button("Mozya", 0, 0, "Mozya", 1.5f, 0.5f);
		fall.mozyaObj = Engine.Prefab(mozya).transform;
		// TargetA at z 2.5 and TargetB at 0.5 in each of the three columns, plus one TargetC at
		// (0, -1.5); none has a Collider.
		foreach (float x in new[] { -1.5f, 0, 1.5f })
		{
			Obj("TargetA", x, 2.5f, "T_pointA");
			Obj("TargetB", x, 0.5f, "T_pointB");
		}
		Obj("TargetC", 0, -1.5f, "T_pointC");

		// GetObjGui carries the GUIText that GuiDisplay.Update writes the running score to, while
		// ScoreDisplay's GUIText is the display that OnDisable fills with the final line.
		GameObject gui = Obj("GetObjGui", 0, 4.5f);
		With<GUIText>(gui);
		With<GuiDisplay>(gui).display = With<GUIText>(Obj("ScoreDisplay", 0, 0.5f));

		GameObject game = Obj("GameControl");
		With<GUIText>(game);
		With<AudioSource>(game);
		GameControl control = With<GameControl>(game);
		// The generator and the GetObjGui object are built above, so they exist when these fields
		// take them.
		control.fGenerator = generator;
		control.timeHariObj = Obj("TimeHari", -2.3f, 4.3f).transform;
		control.timeLongHariObj = Obj("TimeLongHari", -2.3f, 4.3f).transform;
		control.timeIconObj = Obj("TimeIcon", -2.3f, 4.3f);
		control.endDoorObj = EndDoor();
		control.countDownObj = Inactive(Obj("CountDown", y: 2));
		control.clearCharaObj = Obj("ClearChara", y: 2);
		control.getObjGuiObj = gui;
		control.timeUpCharObj = Inactive(Obj("TimeUp", y: 2));
		control.levelText = Text("LevelText", 2.3f, 3.5f);
		control.clearSound = Clip("clearSound");
		control.clearSound2 = Clip("clearSound2");
		control.startSound = Clip("startSound");
		control.gameOverSound = Clip("gameOverSound");
		control.gameOverSound2 = Clip("gameOverSound2");
		control.anotherSound = new[] { Clip("anotherSound1"), Clip("anotherSound2"), Clip("anotherSound3") };
		control.waterSound = With<AudioSource>(Obj("WaterSound"));
		control.nabeLeftSound = With<AudioSource>(Obj("NabeLeftSound"));
		control.nabeRightSound = With<AudioSource>(Obj("NabeRightSound"));

		// Tagged Player with a 0.6 collider at z -3.5, off the Touch layer; NabeziziFace, NabeFly
		// and the other objects built below sit unparented at the same spot.
		GameObject nabe = Obj("Nabe", 0, -3.5f, "Player", 0.6f);
		With<AudioSource>(nabe);
		PlayerControl player = With<PlayerControl>(nabe);
		player.GObj = Obj("NabeziziFace", 0, -3.5f);
		player.GObj2 = Obj("NabeziziBody", 0, -3.5f);
		player.scorePlusText = Text("ScorePlus", 0, -2.5f);
		// Four hidden NeedIcon prefabs, four positions at x = i - 2.5, so -1.5 to 1.5, along z
		// 3.5, and four particle prefabs.
		player.needIconObj = Enumerable.Range(1, 4).Select(i => NeedIcon("NeedIcon" + i)).ToArray();
		player.needIconPos = Enumerable.Range(1, 4).Select(i => Obj("NeedIconPos" + i, i - 2.5f, 3.5f).transform).ToArray();
		player.needIconParticleObj = Enumerable.Range(1, 4).Select(i => NeedIconParticle("NeedIconParticle" + i)).ToArray();
		player.getEffectPos = Obj("GetEffectPos", 0, -2.5f).transform;
		player.lightObj = With<Light>(Obj("Light", y: 10));
		player.NabeFutaObj = Inactive(Obj("NabeFuta", 0, -3.5f));
		player.NabeFutaCatchObj = Inactive(Obj("NabeFutaCatch", 0, -3.5f));
		player.nabeFlyObj = Obj("NabeFly", 0, -3.5f).transform;
		player.nabeHeadObj = Inactive(Obj("NabeHead", 0, -3.5f));
		player.nabeBodyObj = Inactive(Obj("NabeBody", 0, -3.5f));
		player.currySplash = Prefab<AutoDestroy>("CurrySplash");
		player.mushiSplash = Prefab<VanishObject>("MushiSplash");
		player.catchVegsSound = Clip("catchVegsSound");
		player.catchMeetSound = Clip("catchMeetSound");
		player.kinokoScremSound = Clip("kinokoScremSound");
		With<NabeRoteto>(Obj("NabeLid", 0, -3.5f));

		GameObject floor = Obj("Floor", 0, -5.5f);
		// Set here rather than through Obj's size, which only makes square boxes: 10×2 around (0,
		// -5.5) covers x -5..5 and z -6.5..-4.5, below the Nabe.
		With<Collider>(floor).size = new Vector3(10, 1, 2);
		With<AudioSource>(floor);
		NabeMissSound miss = With<NabeMissSound>(floor);
		miss.nabeMissVegSound = Clip("nabeMissVegSound");
		miss.nabeMissMeetSound = Clip("nabeMissMeetSound");
		With<ObjectDestroy>(floor);
		Curtain();
	}

	// A falling item: a Rigidbody that falls down the screen, with a Collider, kept as a prefab.
	static Transform Item(string name, string tag)
	{
		GameObject item = Obj(name, 0, 0, tag, 0.3f);
		// Gravity stays on and the item stays off the Touch layer, unlike Goki.
		With<Rigidbody>(item);
		return Engine.Prefab(item).transform;
	}

	static GameObject NeedIcon(string name)
	{
		GameObject icon = Prefab<NeedIconEffect>(name);
		// Switched off on the object Engine.Prefab returned, after the prefab is made.
		icon.renderer.enabled = false;
		return icon;
	}

	static GameObject NeedIconParticle(string name)
	{
		GameObject particle = Obj(name);
		With<ParticleAnimator>(particle);
		With<NeedIconParticle>(particle).pColor = new Color(1, 0.8f, 0.2f);
		return Engine.Prefab(particle);
	}

	// The kitchen's end: the right and left doors turned open, the centre door, then the black screen.
	static GameObject EndDoor()
	{
		GameObject door = Obj("EndDoor", y: 4);
		EndDoorAnimation animation = With<EndDoorAnimation>(door);
		// Euler(0, 0, -90) turns RightDoor a quarter turn about z; LeftDoor gets +90, the mirror
		// turn.
		animation.rightDoorObj = Child(Obj("RightDoor", 1.5f, 0, y: 4), door);
		animation.rightDoorObj.transform.rotation = Quaternion.Euler(0, 0, -90);
		animation.leftDoorObj = Child(Obj("LeftDoor", -1.5f, 0, y: 4), door);
		animation.leftDoorObj.transform.rotation = Quaternion.Euler(0, 0, 90);
		animation.centerDoorObj = Child(Obj("CenterDoor", 0, 0, y: 4), door);
		animation.screenBlackObj = BlackScreen();
		// The returned prefab, not the in-scene door, is what GameControl stores as endDoorObj.
		return Engine.Prefab(door);
	}
}
