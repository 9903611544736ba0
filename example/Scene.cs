/*
 * Builds the game's objects in code and hands the builder to Engine.Load, which wakes each active
 * root object only after Build returns. Build wires the managers' inspector fields and child
 * objects first, then TerrainBuilder's settings, and last the pool prefabs. Prefab leaves each
 * prefab inactive with a PoolItem, so prefabs never wake and PoolManager clones them on Spawn.
 * Model and Trunk add the child objects that RandomMeshComponent and TrunkBehaviour reach through
 * their fields.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds what the game's scene and its pool prefabs hold, with their inspector values, in place of
/// the Unity scene file. Prefabs stay inactive; the pools clone them.
/// </summary>
public static class Scene
{
	public static void Load()
	{
		// Load drops every object not kept with DontDestroyOnLoad, so a second Load rebuilds
		// everything. Awake runs only after Build, so every field set here is already in place
		// when it does.
		Engine.Load(Build);
	}

	static void Build()
	{
		Add<Camera>("Main Camera");

		GameController game = Add<GameController>("GameController");
		game.loading = new GameObject("Loading");

		GameObject character = new GameObject("Character");
		CharacterInformation info = character.AddComponent<CharacterInformation>();
		info.ambientAudio = "groan";
		// With the stub's straight-line curve, Evaluate(0.25) gives 0.5 and Evaluate(0.5) gives
		// the peak of 1. CrossyController copies this curve in its Start.
		info.jumpCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1), new Keyframe(1, 0));
		character.AddComponent<CharacterAudio>();
		character.AddComponent<HulkComponent>().aplastarCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 2), new Keyframe(1, 0));
		character.AddComponent<MeshRenderer>().enabled = false;
		character.AddComponent<ActivateSelf>();
		// CrossyController.Start reads CharacterInformation from this object, so the character
		// must carry it before the first Step.
		Add<CrossyController>("CrossyController").currentCharacter = character;

		Add<AudioManager>("AudioManager").gameObject.AddComponent<AudioSource>();
		Add<RailSoundManager>("RailSoundManager").gameObject.AddComponent<AudioSource>();
		WaterSoundManager water = Add<WaterSoundManager>("WaterSoundManager");
		water.gameObject.AddComponent<AudioSource>().volume = water.max;

		WeatherController weather = Add<WeatherController>("WeatherController");
		weather.sideLight = weather.gameObject.AddComponent<Light>();
		weather.sideLight.shadows = LightShadows.Hard;

		SettingsController settings = Add<SettingsController>("Settings");
		// Clip names follow the object's name, so here they are SettingsOpen and SettingsClose;
		// for RateUs below they are RateUsOpen and RateUsClose.
		settings.background = Background(settings, out settings.openAnimation, out settings.closeAnimation);
		settings.soundLabel = Add<UILabel>("SoundLabel");
		settings.soundLabel.text = "YES";
		settings.languageLabel = Add<UILabel>("LanguageLabel");
		settings.languageLabel.text = "English";
		settings.shadowSprite = Add<UISprite>("ShadowSprite");
		settings.shadowSprite.spriteName = "cfz_sombra_si";
		settings.sybevelGplayURL = "https://example.com/more-games";

		RateGameController rate = Add<RateGameController>("RateUs");
		rate.background = Background(rate, out rate.openAnimation, out rate.closeAnimation);

		Add<SocialManager>("SocialManager");
		Add<MarketController>("MarketController").selectedItem = new MarketItem();
		Add<DiamondsController>("DiamondsController").diamondsPercent = 0.2f;
		Add<ZombieManager>("ZombieManager");
		Add<CrossyControlInput>("CrossyControlInput");
		Add<UnityAnalyticsIntegration>("UnityAnalyticsIntegration");
		Add<DiamondRobotDataManager>("DiamondRobotDataManager").items = new List<InvItem>
		{
			new InvItem { id = "hat", equipped = true },
			new InvItem { id = "cape" },
			new InvItem { id = "boots" }
		};

		TerrainBuilder builder = Add<TerrainBuilder>("TerrainBuilder");
		// Nine columns give TrunkPartBehaviour cubes 0 to 8 by rounded x. TrunkCreator starts logs
		// at x -3 or at x 11 (9 + 2), both outside that range.
		builder.maxColumns = 9;
		// After each step forward, Program prints cubeList[maxRows - 1], the 20th and last row.
		builder.maxRows = 20;
		builder.vallaCiudad = new Mesh { name = "vallaCiudad" };
		builder.vallaJardin = new Mesh { name = "vallaJardin" };
		// ConfigureRow puts an obstacle on a street or garden cube without a diamond when
		// Random.value is under 0.15, which is about 1.35 of 9 cubes a row.
		builder.treesPercent = 0.15f;
		// Log speed follows Time.time: 1.5 at the start, 2.25 at 150 seconds and 3 from 300
		// seconds on.
		builder.trunksVelocityOverPlayTime = new AnimationCurve(new Keyframe(0, 1.5f), new Keyframe(300, 3));
		builder.buildings = new List<GameObject>();

		GameObject river = Prefab("river");
		river.AddComponent<MeshRenderer>();
		river.AddComponent<AnimateUVs>();
		GameObject trunkCreator = Prefab("trunkCreator");
		// The creator's timer starts at 0, so its first Update spawns a log at once. After that it
		// waits 2.5 seconds, which is about 25 Steps of 0.1 seconds.
		trunkCreator.AddComponent<TrunkCreator>().interval = 2.5f;
		builder.trunkCreatorPrefab = trunkCreator;

		GameObject obstacle = Model("obstacle", new[] { "cfz_boca_incendios", "cfz_farola", "cfz_buzon" }, new[] { "arbol1", "arbol2", "arbusto" });
		// GetChild(0) is the model child that Model just made, so this handler sits beside the
		// mesh collider.
		obstacle.transform.GetChild(0).gameObject.AddComponent<ObstacleCollisionController>().bocaIncendiosRota = new Mesh { name = "cfz_boca_incendios_rota" };

		// Spawn looks a prefab up by its GameObject name, so each entry's name is its pool key, as
		// in Spawn("obstacle"). AddComponent returns the component, hence .gameObject.
		Add<PoolManager>("PoolManager").prefabs = new List<GameObject>
		{
			Prefab("cubeInfo").AddComponent<CubeObjectInfo>().gameObject,
			Prefab("street").AddComponent<MeshRenderer>().gameObject,
			Prefab("road1").AddComponent<MeshRenderer>().gameObject,
			Prefab("garden").AddComponent<MeshRenderer>().gameObject,
			river,
			Prefab("linePrefab").AddComponent<MeshRenderer>().gameObject,
			Prefab("vallaCiudad").AddComponent<MeshFilter>().gameObject,
			Model("building1", new[] { "edificio1", "edificio2" }, new[] { "edificio1" }),
			Prefab("casaCampo").AddComponent<MeshFilter>().gameObject,
			obstacle,
			Prefab("miniExplosion"),
			Prefab("fountainEffect"),
			Prefab("diamond"),
			trunkCreator,
			Trunk()
		};
	}

	static T Add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>
	/// A window's background starts hidden; its open and close animations play on one Animation.
	/// </summary>
	static GameObject Background(MonoBehaviour window, out UIPlayAnimation open, out UIPlayAnimation close)
	{
		Animation animation = window.gameObject.AddComponent<Animation>();
		open = window.gameObject.AddComponent<UIPlayAnimation>();
		open.target = animation;
		open.clipName = window.gameObject.name + "Open";
		close = window.gameObject.AddComponent<UIPlayAnimation>();
		close.target = animation;
		close.clipName = window.gameObject.name + "Close";
		GameObject background = Child(window.gameObject, window.gameObject.name + "Background");
		// Activate skips children that are not activeSelf, so the background stays hidden after
		// Load wakes its window.
		background.SetActive(false);
		return background;
	}

	static GameObject Prefab(string name)
	{
		GameObject prefab = new GameObject(name);
		// Instantiate copies activeSelf, so every clone also starts inactive and asleep until
		// Spawn calls SetActive(true).
		prefab.SetActive(false);
		prefab.AddComponent<PoolItem>();
		return prefab;
	}

	/// <summary>
	/// A prefab whose model child takes a random mesh of the row's kind.
	/// </summary>
	static GameObject Model(string name, string[] streetMeshes, string[] gardenMeshes)
	{
		GameObject prefab = Prefab(name);
		RandomMeshComponent random = prefab.AddComponent<RandomMeshComponent>();
		GameObject model = Child(prefab, "model");
		// Filter and collider live on the child, and RandomizeMesh puts the same mesh on both.
		random.mFilter = model.AddComponent<MeshFilter>();
		random.mCol = model.AddComponent<MeshCollider>();
		model.AddComponent<MeshRenderer>();
		random.streetMeshes = Meshes(streetMeshes);
		random.gardenMeshes = Meshes(gardenMeshes);
		return prefab;
	}

	static List<Mesh> Meshes(string[] names)
	{
		List<Mesh> meshes = new List<Mesh>();
		foreach(string name in names)
			meshes.Add(new Mesh { name = name });
		return meshes;
	}

	/// <summary>
	/// A log of three parts along x, under a model child that holds its animation.
	/// </summary>
	static GameObject Trunk()
	{
		GameObject trunk = Prefab("trunk");
		TrunkBehaviour log = trunk.AddComponent<TrunkBehaviour>();
		GameObject model = Child(trunk, "model");
		model.AddComponent<Animation>();
		log.trunkParts = new List<TrunkPartBehaviour>();
		for(int i = 0; i < 3; i++)
		{
			TrunkPartBehaviour part = Child(model, "part" + i).AddComponent<TrunkPartBehaviour>();
			// Parts sit one unit apart, at x 0, 1 and 2 within the log, so each part's rounded
			// world x names the cube under it.
			part.transform.localPosition = new Vector3(i, 0, 0);
			// Instantiate remaps references inside the clone, so in a spawned log parentBehaviour
			// points at that clone's own TrunkBehaviour.
			part.parentBehaviour = log;
			part.localIndex = i;
			Child(part.gameObject, "model").AddComponent<MeshRenderer>();
			log.trunkParts.Add(part);
		}
		return trunk;
	}
}
