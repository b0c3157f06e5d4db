using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Completed;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

/// <summary>
/// Does Unity's part for the game: makes the prefabs, builds the objects each scene holds with
/// their inspector fields wired, runs frames and passes on a player's clicks and taps.
/// </summary>
public static class Host {
	static GameObject prefabs, panel, arrow, clay, cloud, eagle, dose, snow, sun, water, lettuce, log, cliff;
	static GameObject[] playerPlants, enemyPlants;
	static Material levelMaterial, shadeMaterial, enemyMaterial;
	static readonly string[] kinds = { "Duckweed", "RedDuckweed", "SmallDuckweed" };

	/// <summary>Starts the game afresh at the scene, start_scene unless another is named.</summary>
	public static void Start(string scene = "start_scene") {
		Engine.Reset();
		MakePrefabs();
		Engine.RegisterScene("start_scene", StartScene);
		Engine.RegisterScene("campaign", () => Campaign(1, 13));
		Engine.RegisterScene("campaign2", () => Campaign(14, 25));
		Engine.RegisterScene("campaign3", () => Campaign(26, 35));
		Engine.RegisterScene("game_config", GameConfig);
		Engine.RegisterScene("game_formation", GameFormation);
		Engine.RegisterScene("game", CustomGame);
		Engine.RegisterScene("guitest", GuiTest);
		Engine.RegisterScene("parallax", Parallax);
		for (int n = 1; n <= 35; n++) {
			int level = n;
			if (typeof(GameController).Assembly.GetType("Lvl" + n) != null) Engine.RegisterScene("lvl" + n, () => Level(level));
		}
		// The sound manager lives in start_scene; a game started elsewhere still needs it.
		if (scene != "start_scene") SoundManagerObject();
		Engine.Load(scene);
		Settle();
	}

	/// <summary>A new scene's first two frames: its Starts, then the Starts of what they made.</summary>
	static void Settle() {
		Engine.RunFrame();
		Engine.RunFrame();
	}

	public static void Frames(int count) {
		for (int i = 0; i < count && !Engine.Quit; i++) Engine.RunFrame();
	}

	/// <summary>Presses a button of the loaded scene, then lets the frame end (and a new scene start).</summary>
	public static string Click(string name) {
		GameObject button = Engine.Live().FirstOrDefault(o => o.name == name && o.GetComponent<Button>() != null);
		if (button == null) return "No active button " + name + ".";
		button.GetComponent<Button>().onClick.Invoke();
		return AfterInput();
	}

	/// <summary>Taps an active object (OnMouseUp), then lets the frame end.</summary>
	public static string Tap(string name) {
		GameObject target = GameObject.Find(name);
		if (target == null) return "No active object " + name + ".";
		Engine.Tap(target);
		return AfterInput();
	}

	/// <summary>Clicks the screen for the next OnGUI pass.</summary>
	public static string Gui(float x, float y) {
		Engine.ClickScreen(x, y);
		// The pass that takes the click, then the one that draws what it changed.
		Engine.RunFrame();
		return AfterInput();
	}

	static string AfterInput() {
		int loads = Engine.Loads;
		Engine.RunFrame();
		if (loads != Engine.Loads) Settle();
		return "Level: " + Application.loadedLevelName;
	}

	public static string Show() {
		var s = new StringBuilder();
		s.AppendLine("Level: " + Application.loadedLevelName + "  timeScale: " + Time.timeScale);
		List<GameObject> live = Engine.Live().ToList();
		foreach (GameObject o in live) {
			Text text = o.GetComponent<Text>();
			if (text != null && text.enabled && !string.IsNullOrEmpty(text.text)) s.AppendLine("Text " + o.name + ": " + text.text.Replace("\n", " / "));
			TextMesh mesh = o.GetComponent<TextMesh>();
			if (mesh != null && !string.IsNullOrEmpty(mesh.text)) s.AppendLine("Text " + o.name + ": " + mesh.text.Replace("\n", " / "));
		}
		s.AppendLine("Buttons: " + string.Join(", ", live.Where(o => o.GetComponent<Button>() != null).Select(o => o.name)));
		s.AppendLine("Tappable: " + string.Join(", ", live.Where(o => Engine.Handles(o, "OnMouseUp")).Select(o => o.name + (o.GetComponent<Renderer>()?.material == shadeMaterial ? " (shaded)" : ""))));
		if (Engine.GuiLabels.Count > 0) s.AppendLine("GUI: " + string.Join(", ", Engine.GuiLabels));
		foreach (GameObject o in live.Where(o => o.GetComponent<PlantCollision>() != null)) {
			s.AppendLine("Plant " + (o.layer == 9 ? "player " : "enemy ") + o.GetComponent<PlantCollision>().PlantName + ": health " + o.GetComponent<PlantCollision>().health
				+ ", scale " + o.transform.localScale.x.ToString("F2") + ", at " + o.transform.position);
		}
		foreach (FreeParallax parallax in live.Select(o => o.GetComponent<FreeParallax>()).Where(p => p != null)) {
			foreach (GameObject o in parallax.Elements.SelectMany(e => e.GameObjects)) s.AppendLine("Layer part " + o.name + " at " + o.transform.position);
		}
		foreach (GameObject o in live.Where(o => o.GetComponent<CloudMovement>() != null || o.GetComponent<Eagle>() != null || o.GetComponent<Dose>() != null || o.GetComponent<Rotate>() != null)) {
			s.AppendLine("Decoration " + o.name + " at " + o.transform.position + ", angle " + o.transform.rotation.eulerAngles.z.ToString("F1"));
		}
		foreach (GameObject o in live.Where(o => o.GetComponent<Camera>() != null)) s.AppendLine("Camera background: " + o.GetComponent<Camera>().backgroundColor);
		foreach (GameObject o in live) {
			foreach (AudioSource source in o.GetComponents<AudioSource>()) {
				s.AppendLine("Audio " + o.name + ": " + (source.clip == null ? "no clip" : source.clip.name) + (source.isPlaying ? ", playing" : ", not playing"));
			}
		}
		return s.ToString();
	}

	static AudioClip Clip(string name) {
		return Resources.Load<AudioClip>("Sounds/" + name);
	}

	static GameObject Child(GameObject parent, string name) {
		var o = new GameObject(name);
		o.transform.SetParent(parent.transform);
		return o;
	}

	static GameObject Prefab(string name) {
		return Child(prefabs, name);
	}

	static GameObject Label(GameObject o) {
		o.AddComponent<MeshRenderer>();
		o.AddComponent<TextMesh>();
		o.AddComponent<SortingLayerExposer>();
		return o;
	}

	static GameObject Label(string name, string text) {
		var o = Label(new GameObject(name));
		o.GetComponent<TextMesh>().text = text;
		return o;
	}

	static Text UIText(string name, GameObject parent = null) {
		var o = parent == null ? new GameObject(name) : Child(parent, name);
		return o.AddComponent<Text>();
	}

	static GameObject UIButton(string name, UnityEngine.Events.UnityAction onClick, bool labelled = false) {
		var o = new GameObject(name);
		o.AddComponent<Button>().onClick.AddListener(onClick);
		if (labelled) UIText(name + "Text", o);
		return o;
	}

	static GameObject Body(string name, string tag = "Untagged") {
		var o = Prefab(name);
		o.tag = tag;
		o.AddComponent<Rigidbody2D>();
		o.AddComponent<Renderer>();
		return o;
	}

	static GameObject Mover<T>(string name) where T : MonoBehaviour {
		var o = Prefab(name);
		o.AddComponent<Renderer>();
		o.AddComponent<T>();
		typeof(T).GetFields().First(f => f.FieldType == typeof(GameObject)).SetValue(o.GetComponent<T>(), o);
		return o;
	}

	static GameObject Plant(string kind, bool player, int health, int partTime, int score, int temperature) {
		var o = Body(kind);
		o.layer = player ? 9 : 8;
		var plant = o.AddComponent<PlantCollision>();
		plant.PlantName = kind;
		plant.health = health;
		plant.partTime = partTime;
		plant.scoreValue = score;
		plant.optiTemperature = temperature;
		plant.plant = o;
		plant.plantTempLabel = Label(Child(o, "TempLabel"));
		plant.clay = clay;
		for (int i = 1; i <= 2; i++) {
			var leaf = Child(o, "Leaf" + i).AddComponent<LeafDestroy>();
			leaf.parentPlant = o;
			leaf.destroyPoint = health * i / 3;
		}
		if (player) o.AddComponent<PlantController>();
		else o.AddComponent<EnemyPlantMovement>();
		return o;
	}

	static GameObject[] Plants(bool player) {
		return new[] { Plant(kinds[0], player, 3, 200, 10, 25), Plant(kinds[1], player, 5, 400, 20, 30), Plant(kinds[2], player, 2, 50, 5, 20) };
	}

	static void MakePrefabs() {
		prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		Object.DontDestroyOnLoad(prefabs);
		levelMaterial = new Material { name = "Level" };
		shadeMaterial = new Material { name = "Shade" };
		enemyMaterial = new Material { name = "Enemy" };
		clay = Prefab("Clay");
		clay.AddComponent<ClayEffect>();
		snow = Prefab("Snow");
		snow.AddComponent<ClayEffect>();
		water = Prefab("Water");
		water.AddComponent<ClayEffect>();
		sun = Prefab("Sun");
		sun.AddComponent<ClayEffect>();
		sun.AddComponent<Rotate>();
		arrow = Prefab("Arrow");
		arrow.AddComponent<Renderer>();
		playerPlants = Plants(true);
		enemyPlants = Plants(false);
		lettuce = Plant("WaterLettuce", false, 8, 500, 30, 28);
		log = Body("Log");
		cliff = Body("Cliff", "Border");
		cloud = Mover<CloudMovement>("Cloud");
		eagle = Mover<Eagle>("Eagle");
		dose = Mover<Dose>("Dose");

		panel = Prefab("LevelPanel");
		panel.tag = "CampLayer";
		var layer = panel.AddComponent<LayerController>();
		layer.Title = Label(Child(panel, "Title"));
		layer.description = Label(Child(panel, "Description"));
		layer.playButton = Child(panel, "PlayButton");
		Label(Child(layer.playButton, "PlayLabel"));
		var play = layer.playButton.AddComponent<ExitButton>();
		play.startSound1 = play.exitSound1 = Clip("GenericImpact05");
		var close = Child(panel, "Close").AddComponent<ExitButton>();
		close.exitSound1 = Clip("GenericImpact05");
		layer.TwitterButton = Child(panel, "Twitter");
		layer.GooglePlusButton = Child(panel, "GooglePlus");
		layer.YouTubeButton = Child(panel, "YouTube");
		GameObject[] social = { layer.TwitterButton, layer.GooglePlusButton, layer.YouTubeButton };
		for (int i = 0; i < 3; i++) {
			social[i].AddComponent<FollowStudio>().type = i + 1;
			social[i].SetActive(false);
		}
	}

	static void SoundManagerObject() {
		var o = new GameObject("SoundManager");
		var efx = o.AddComponent<AudioSource>();
		var music = o.AddComponent<AudioSource>();
		music.clip = Clip("Music");
		var manager = o.AddComponent<SoundManager>();
		manager.efxSource = efx;
		manager.musicSource = music;
		if (SoundManager.instance == manager) music.Play();
	}

	static void Scenery(GameObject prefab, int count) {
		for (int i = 0; i < count; i++) Object.Instantiate(prefab, new Vector3(Random.Range(-20f, 20f), Random.Range(-4f, 4f), 0), Quaternion.identity);
	}

	static void StartScene() {
		SoundManagerObject();
		var menu = new GameObject("MainMenu").AddComponent<MainMenu>();
		menu.buttonSound1 = Clip("GenericImpact05");
		foreach (string button in new[] { "Play", "Custom", "YouTube", "Twitter", "Google", "Exit" }) {
			UIButton(button, () => menu.ButtonController(button.ToLower()));
		}
		Scenery(cloud, 3);
		Scenery(eagle, 1);
		Scenery(dose, 1);
	}

	static void Campaign(int first, int last) {
		var campaign = new GameObject("CampaignController").AddComponent<CampaignController>();
		campaign.layer = panel;
		campaign.exitSound1 = Clip("GenericImpact05");
		foreach (string button in new[] { "Back", "Part1", "Part2", "Part3" }) {
			UIButton(button, () => campaign.ButtonController(button.ToLower()));
		}
		for (int n = first; n <= last; n++) LevelButton("Lvl" + n, n, new Vector3(-8 + 2 * ((n - first) % 9), 2 - 3 * ((n - first) / 9), 0));
		var next = LevelButton("NextPart", -1, new Vector3(8, -4, 0));
		next.AddComponent<Button>().onClick.AddListener(next.GetComponent<LvlButtons>().OnNextPartButton);
		Scenery(cloud, 2);
	}

	static GameObject LevelButton(string name, int number, Vector3 position) {
		var o = new GameObject(name);
		o.transform.position = position;
		o.AddComponent<Renderer>().material = levelMaterial;
		var button = o.AddComponent<LvlButtons>();
		button.lvlNumber = number;
		button.layer = panel;
		button.LvlShadow = shadeMaterial;
		button.sound1 = Clip("FootstepGrass01");
		button.sound2 = Clip("FootstepGrass02");
		button.sound3 = Clip("FootstepGrass03");
		return o;
	}

	static void GameConfig() {
		var o = new GameObject("ConfigController");
		o.tag = "ConfigController";
		var config = o.AddComponent<ConfigController>();
		config.plantObjects = playerPlants;
		foreach (string name in new[] { "Name", "OptiTemp", "Health", "Growth", "PlantCounter" }) UIText(name);
		foreach (string kind in kinds) UIButton(kind, () => config.choosePlants(kind + "Button"), true);
		UIButton("Add", () => config.choosePlants("Add"));
		UIButton("Sub", () => config.choosePlants("Sub"));
		UIButton("Start", () => config.choosePlants("start"));
		UIButton("Exit", () => config.choosePlants("exit"));
	}

	static void GameFormation() {
		var formation = new GameObject("Formation").AddComponent<Formation>();
		foreach (string button in new[] { "Random", "Linear", "Triangle" }) UIButton(button, () => formation.chooseFormation(button));
	}

	/// <summary>What every match holds: camera, GameController with its effects, HUD, end buttons, labels and clay flow.</summary>
	static Dictionary<string, GameObject> Match(string exitCommand) {
		var camera = new GameObject("Main Camera").AddComponent<Camera>();
		var o = new GameObject("GameController");
		o.tag = "GameController";
		var game = o.AddComponent<GameController>();
		game.camera = camera;
		var effects = o.AddComponent<Effects>();
		effects.snow = snow;
		effects.sun = sun;
		effects.water = water;
		effects.clay = clay;
		foreach (string name in new[] { "PointText", "QualityText", "TemperatureText", "PowerPointText" }) UIText(name);
		foreach (string name in new[] { "DecreaseTemperatureButton", "IncreaseTemperatureButton", "DecreaseQualityButton", "IncreaseQualityButton" }) {
			UIButton(name, () => game.eventActions(name), true);
		}
		game.HintText = UIText("HintText");
		game.HintButton = UIButton("HintButton", () => { }, true);
		game.ExitEndButton = UIButton("ExitEndButton", () => game.eventActions(exitCommand), true);
		game.RetryButton = UIButton("RetryButton", () => game.eventActions("retry"), true);
		var flow = new GameObject("ClayFlow");
		flow.transform.position = new Vector3(9.5f, 0, 0);
		flow.AddComponent<ClayFlow>().clay = clay;
		return new Dictionary<string, GameObject> {
			{ "gameController", o }, { "HintText", game.HintText.gameObject }, { "HintButton", game.HintButton },
			{ "ExitEndButton", game.ExitEndButton }, { "RetryButton", game.RetryButton }, { "Arrow", arrow },
			{ "PlayerLabel", Label("PlayerLabel", "You") }, { "EnemyLabel", Label("EnemyLabel", "Enemy") },
		};
	}

	/// <summary>Sets each public field of the level script that names an object of the match, as the inspector would.</summary>
	static MonoBehaviour LevelScript(Type type, Dictionary<string, GameObject> named) {
		var script = (MonoBehaviour)new GameObject(type.Name).AddComponent(type);
		foreach (FieldInfo field in type.GetFields()) {
			if (!named.TryGetValue(field.Name, out GameObject o)) continue;
			field.SetValue(script, field.FieldType == typeof(GameObject) ? o
				: typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(field.FieldType).Invoke(o, null));
		}
		var hint = named["HintButton"].GetComponent<Button>().onClick;
		hint.AddListener(() => type.GetMethod("HintButtonClick").Invoke(script, null));
		return script;
	}

	static void Level(int n) {
		var named = Match("exit");
		var game = named["gameController"].GetComponent<GameController>();
		game.exitCampPart = n <= 13 ? 1 : n <= 25 ? 2 : 3;
		game.wetherMode = game.exitCampPart - 1;
		LevelScript(typeof(GameController).Assembly.GetType("Lvl" + n), named);
		var controller = new GameObject("MovementController");
		var movement = controller.AddComponent<PlantMovement>();
		UIButton("Up", () => movement.ButtonController("vertical_positive"));
		UIButton("Down", () => movement.ButtonController("vertical_negative"));
		UIButton("Right", () => movement.ButtonController("horizontal_pos"));
		// The small duckweed, the fastest to split, is left to the custom game.
		for (int i = 0; i < 2; i++) {
			var plant = Object.Instantiate(playerPlants[i], new Vector3(-6, 2 - 4 * i, 0), Quaternion.identity);
			plant.layer = 9;
			plant.AddComponent<PlantMovement2>().MovementController = controller;
		}
		for (int i = 0; i < 3; i++) Object.Instantiate(enemyPlants[(n + i) % 2], new Vector3(5, 3 - 3 * i, 0), Quaternion.identity);
	}

	static void CustomGame() {
		var named = Match("exit_custom_game");
		named["gameController"].GetComponent<GameController>().wetherMode = 3;
		var custom = (LvlCustom)LevelScript(typeof(LvlCustom), named);
		custom.plants = enemyPlants;
		custom.watersalat = lettuce;
		custom.log = log;
		custom.cliff = cliff;
		custom.enemyMat = enemyMaterial;
		UIButton("Config", custom.config);
	}

	static void GuiTest() {
		var gui = new GameObject("GUITest").AddComponent<GUITest>();
		gui.EN = new Texture { name = "EN" };
		gui.ES = new Texture { name = "ES" };
		gui.FR = new Texture { name = "FR" };
	}

	static void Parallax() {
		var parallax = new GameObject("Parallax").AddComponent<FreeParallax>();
		float[] ratios = { 0.2f, 0.5f, 1f };
		for (int layer = 0; layer < 3; layer++) {
			var element = new FreeParallaxElement { SpeedRatio = ratios[layer] };
			for (int i = 0; i < 3; i++) {
				var o = new GameObject("Layer" + (layer + 1) + "Part" + (i + 1));
				o.transform.localScale = new Vector3(9, 9, 1);
				o.transform.position = new Vector3(-9 + 9 * i, layer, 0);
				o.AddComponent<Renderer>();
				element.GameObjects.Add(o);
			}
			parallax.Elements.Add(element);
		}
		var demo = new GameObject("ParallaxDemo").AddComponent<FreeParallaxDemo>();
		demo.parallax = parallax;
		demo.cloud = new GameObject("ParallaxCloud");
		demo.cloud.AddComponent<Rigidbody2D>();
	}
}
