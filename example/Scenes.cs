// The host's scenes, built in code as Unity would load them: the objects that the scripts look up by
// name, and the fields that Unity's inspector would set.
using System.Linq;
using UnityEngine;

/// <summary>
/// Each builder runs from Engine.Load after the last scene's unkept roots are removed. Objects join
/// Engine.objects as they are constructed, so among active objects of one name GameObject.Find
/// returns the first one built.
/// </summary>
public static class Scenes {
	public static void Register() {
		// Application.LoadLevel accepts only names in Engine.scenes; any other name is logged and
		// nothing loads.
		Engine.scenes["starter"] = () => Obj("starter").AddComponent<starter>();
		Engine.scenes["mainmenu"] = MainMenu;
		Engine.scenes["levelselection"] = LevelSelection;
		Engine.scenes["carselection"] = CarSelection;
		Engine.scenes["loading"] = () => Obj("loading").AddComponent<loading>();
		Engine.scenes["selection"] = () => Obj("selection").AddComponent<selection>();
		// All five race names share the one Race builder, so which one loads changes nothing that
		// is built.
		foreach (string race in new[] { "city", "jungle", "bridge", "snow", "dry" }) Engine.scenes[race] = Race;
	}

	/// <summary>
	/// Parenting comes before the position, which is local: btnsound at (8, -9) under menubuttons
	/// at the origin ends at (8, -9, 0) in the world.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent?.transform);
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// The Collider goes first because Press and Release fetch it for the touch, and levelselection
	/// takes the level name from that Collider.
	/// </summary>
	static ObserverCollider Button(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject g = Obj(name, parent, x, y, z);
		g.AddComponent<Collider>();
		return g.AddComponent<ObserverCollider>();
	}

	/// <summary>
	/// Inactive from the start, so GameObject.Find and the frame loop skip it; scripts reach it
	/// only through the goLoading field set here.
	/// </summary>
	static GameObject Hidden(string name) {
		GameObject g = Obj(name);
		g.SetActiveRecursively(false);
		return g;
	}

	static GameObject MainCamera(float y, float z) {
		GameObject camera = Obj("Main Camera", null, 0, y, z);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	// Objects of those names, each with a T.
	static void Each<T>(GameObject parent, params string[] names) where T : Component, new() {
		foreach (string name in names) Obj(name, parent).AddComponent<T>();
	}

	// Buttons above the screen drop in; the sound and info icons start at no size and grow.
	static void MainMenu() {
		Each<AudioSource>(Obj("sounds"), "buttonclick", "vroom", "slick");
		Each<AudioSource>(null, "bgsound");
		GameObject buttons = Obj("menubuttons");
		ObserverCollider[] colliders = new[] { "btnPlay", "btnMoreGames", "btnExit" }.Select(n => Button(n, buttons, 0, 10)).ToArray();
		foreach (ObserverCollider b in colliders) b.gameObject.AddComponent<exSpriteFont>();
		ObserverCollider sound = Button("btnsound", buttons, 8, -9), info = Button("btnInfo", buttons, -8, -9);
		sound.gameObject.AddComponent<Renderer>();
		sound.transform.localScale = info.transform.localScale = new Vector3();
		Obj("gameTitle", null, -20, 4);
		Obj("mainbg", null, 0, 0, 10);
		Obj("lightflare", null, -5.87f, 4);
		// AddComponent runs a script's Awake and OnEnable at once, so allColliders and goLoading,
		// assigned after it, are unset in those methods but set by Start on the first frame.
		mainmenu menu = Obj("mainmenu").AddComponent<mainmenu>();
		menu.allColliders = colliders.Concat(new[] { sound, info, Button("credits", null, 0, 0, 5) }).ToArray();
		menu.goLoading = Hidden("loading");
	}

	static void LevelSelection() {
		levelselection levels = Obj("levelselection").AddComponent<levelselection>();
		// Four columns by four rows, using integer division: level6 gives x = (5 % 4) * 3 - 4.5 =
		// -1.5 and y = 3 - (5 / 4) * 2 = 1, and level16 lands at (4.5, -3).
		levels.allColliders = Enumerable.Range(1, 16).Select(i => Button("level" + i, null, (i - 1) % 4 * 3 - 4.5f, 3 - (i - 1) / 4 * 2)).ToArray();
	}

	// Cars wait off to the right at 0.3 scale; the lock, unlock button and windows wait off-screen.
	static void CarSelection() {
		Each<TextMesh>(null, "totalpoints");
		Each<AudioSource>(Obj("sounds"), "buttonclick", "selection");
		Obj("mainbg", null, 0, 0, 10);
		GameObject btns = Obj("btns");
		ObserverCollider[] buttons = new[] { "buttonback", "buttonnext", "buttonprev", "btnFreePoints" }.Select(n => Button(n, btns)).ToArray();
		buttons[3].gameObject.AddComponent<Renderer>();
		// 'playercar0' plus one digit gives playercar00 .. playercar09, the keys CommonFunctions
		// uses, which holds only while there are at most ten cars.
		ObserverCollider[] cars = Enumerable.Range(0, 10).Select(i => Button("playercar0" + i, null, 25, 0, 9)).ToArray();
		foreach (ObserverCollider car in cars) {
			car.transform.localScale = new Vector3(0.3f, 0.3f, 1);
			// Each car gets children of these three names, and purchasewindow gets another
			// unlockvalue, so a bare Find("unlockvalue") returns playercar00's; a path such as
			// "playercar03/unlockvalue" picks one car's.
			Each<TextMesh>(car.gameObject, "handlingvalue", "speedvalue", "unlockvalue");
		}
		Obj("lock", null, 0, 8, 5);
		GameObject window = Obj("purchasewindow", null, 0, 11, 2), message = Obj("purchasemessage", null, 0, 11, 2);
		Each<TextMesh>(window, "TotalPoints", "unlockvalue", "pointsafterunlock");
		ObserverCollider ok = Button("btnok", window, -2, -2), cancel = Button("btncancel", window, 2, -2);
		ok.gameObject.AddComponent<Renderer>();
		cancel.gameObject.AddComponent<Renderer>();
		carselection screen = MainCamera(0, -10).AddComponent<carselection>();
		screen.cars = cars.Select(c => c.gameObject).ToArray();
		// Eighteen colliders: back, next, prev, free points, the ten cars, unlock, ok, cancel and
		// messageok.
		screen.allColliders = buttons.Concat(cars).Concat(new[] { Button("unlock", null, 0, -15, 5), ok, cancel, Button("messageok", message, 0, -2) }).ToArray();
		screen.goLoading = Hidden("loading");
	}

	// One layout for every race: the race runs along -z from startpoint to finishline. The player
	// car's driving, the track building and the pause screen are not in these scripts, so the car
	// stands still at the speed and state those classes would hold at the start.
	static void Race() {
		// Static fields outlive scene loads, so each race build resets them before its scripts
		// wake.
		carscript.isGameOver = carscript.isLevelCleared = gameplayUI.isGamePaused = false;
		carscript.carInitialSpeed = 5;
		createtrack.cntEnvObjects = createtrack.totalTrafficVehicles = createtrack.cntRoadPatch = 1;
		GameObject car = Obj("playercar");
		Obj("wheelfront", car, 0, 0, -1).AddComponent<rotatewheel>().rotationSide = "forward";
		Obj("wheelside", car, 1, 0, 0).AddComponent<rotatewheel>().rotationSide = "right";
		Obj("startpoint");
		// The finish lies 1000 units down -z from startpoint at the origin.
		Obj("finishline", null, 0, 0, -1000);
		MainCamera(5, 0).AddComponent<Smoothfollow>();
		GameObject traffic = Obj("trafficcar", null, 3, 0, -50), scenery = Obj("tree", null, -6, 0, 100);
		traffic.tag = "carontrack_right";
		scenery.tag = "envobjects";
		foreach (GameObject g in new[] { traffic, scenery }) g.AddComponent<removeobjects>();
		traffic.AddComponent<TrafficCar>();
		Obj("roadpatch", null, 0, 0, 400).AddComponent<removetrack>();
		Each<AudioSource>(Obj("scenesounds"), "snd_thunder");
		GameObject light = Obj("light", null, 0, 20);
		light.AddComponent<Light>().intensity = 0.3f;
		light.AddComponent<lightflicker>();
		Obj("progress").AddComponent<progressbar>();
		Obj("propeller", null, 5, 3, -30).AddComponent<propeller>();
		Obj("pickup", null, 0, 1, -20).AddComponent<ZoomInZoomOut>();
		GameObject surface = Obj("surface");
		surface.AddComponent<Renderer>().material = new Material { name = "road" };
		surface.AddComponent<ScrollUV>();
		GameObject ninja = Obj("ninja", null, -3, 0, -10), sprite = Obj("sprite", null, 3, 0, -10), sparks = Obj("sparks", null, 3, 0, -10);
		ninja.AddComponent<Animation>();
		ninja.AddComponent<ninja>();
		sprite.AddComponent<exSpriteAnimation>();
		sprite.AddComponent<Player>().character = sprite.AddComponent<exSprite>();
		sparks.AddComponent<SpAnimEventHandle>().fx = sparks.AddComponent<ParticleEmitter>();
		GameObject effect = Obj("effect", null, 0, 2, -10), link = Obj("effectlink", null, 0, 2, -10);
		link.AddComponent<EffectScriptSample>();
		effect.AddComponent<NcDetachObject>().m_LinkGameObject = link;
		Obj("inactiveeffect").AddComponent<NcDontActive>();
	}
}
