// The game's two scenes, built for the engine stand-in as Unity would load them: blank objects carrying the
// scripts and the values they read. Application.LoadLevel(index) runs Build(index).
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Index 0 builds the splash; any other index builds the game.
	/// </summary>
	public static void Build(int index)
	{
		if (index == 0) Splash();
		else Game();
	}

	static void Splash()
	{
		var loader = new GameObject("PreLoader").AddComponent<PreLoader>();
		loader.banner = new GameObject("Banner").AddComponent<GUITexture>();
		loader.bannerTime = 0.5f;
	}

	static void Game()
	{
		// Camera.main finds a camera by this tag, and the tests reach it only that way.
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.transform.position = new Vector3(0, 4, -16);
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraShake>();
		camera.AddComponent<followPlayerCS>();

		var game = new GameObject("Game");
		game.AddComponent<Main>().gameCenter = true;
		game.AddComponent<AdsControl>();
		game.AddComponent<Preferences>();
		game.AddComponent<InputManager>();
		Buttons(game.AddComponent<GUIManager_Main>());
		var sound = game.AddComponent<SoundManager>();
		sound.Menu = game.AddComponent<AudioSource>();
		sound.Level = game.AddComponent<AudioSource>();

		var water = new GameObject("Water");
		water.transform.position = new Vector3(0, -3, 0);
		water.AddComponent<MeshRenderer>().material = new Material();
		water.AddComponent<Collider>().size = new Vector3(40, 1, 1000);
		var splash = water.AddComponent<PrefabLooping>();
		splash.FXLoop = Engine.Prefab(new GameObject("Splash"));
		splash.intervalMin = 0.5f;
		splash.intervalMax = 1.5f;
		splash.positionFactor = 2f;
		splash.killtime = 1f;

		var road = new GameObject("Road").AddComponent<Road>();
		road.mesh = road.gameObject.AddComponent<MeshRenderer>();
		road.mesh.material = new Material { mainTextureScale = new Vector2(1, 10) };
		road.speedRoll = 0.5f;
		road.cactus = Prefab("Cactus");
		// Instantiate copies the components a prefab has at that moment, so prefab scripts go on
		// before any clone is made.
		road.cactus.AddComponent<Cactus>();
		road.cactus.AddComponent<RotateItem>();

		var level = game.AddComponent<LevelManager>();
		level.road = road;
		level.player = PlayerCar();
		level.enemys = new[] { Boat("Boat"), Boat("Barge"), Boat("Yacht") };
		level.add_clock = Prefab("add_clock");
		// "Coin" gives an object add_coin with a child trigger named and tagged Coin; the tests
		// find the clones by those names.
		level.add_coin = Pickup("Coin");
		level.add_coin.AddComponent<RotateItemAlways>();
		level.add_sack = Pickup("Sack");
		// At 90 degrees a second the sack turns 22.5 in J16's quarter second; the ammo's 180 turns
		// it 45.
		level.add_sack.AddComponent<Rotate>().speed = new Vector3(0, 90, 0);
		level.add_ammo = Pickup("Ammo");
		level.add_ammo.AddComponent<ObjectSpin>().DegreesY = 180;
		// Lanes at x = -3, 0 and 3; every third pickup call spawns one, so rows call three.
		level.callArray = new[]
		{
			Row(new float[] { -3, 3 }, new float[] { -3, 3, 0 }),
			Row(new float[] { 0, 3 }, new float[] { 0, 3, -3 }),
			Row(new float[] { -3, 0 }, new float[] { -3, 0, 3 }),
		};
	}

	// The buttons side by side along the bottom of the screen, in the order GUIManager_Main declares them.
	static void Buttons(GUIManager_Main gui)
	{
		// Every public instance field declared on GUIManager_Main becomes a button; a field of a
		// type other than Rect or GUITexture makes SetValue throw.
		FieldInfo[] fields = typeof(GUIManager_Main).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
		// With 14 fields now, each button is a fourteenth of Screen.width; a new field narrows and
		// shifts them all.
		float width = Screen.width / (float)fields.Length;
		for (int i = 0; i < fields.Length; i++)
		{
			var rect = new Rect(i * width, 0, width, 100);
			if (fields[i].FieldType == typeof(Rect)) fields[i].SetValue(gui, rect);
			else
			{
				var texture = new GameObject(fields[i].Name).AddComponent<GUITexture>();
				texture.pixelInset = rect;
				fields[i].SetValue(gui, texture);
			}
		}
	}

	static GameObject PlayerCar()
	{
		var car = new GameObject("PlayerCar");
		var player = car.AddComponent<Player>();
		player.controller = car.AddComponent<CharacterController>();
		player.controller.size = new Vector3(1, 1, 2);
		for (int i = 0; i < player.F_Wheels.Length; i++) player.F_Wheels[i] = Child(car, "F_Wheel");
		player.motor_sound = car.AddComponent<AudioSource>();
		player.coinPickupSound = new AudioClip();
		player.laser = Prefab("Laser");
		player.laser.tag = "Laser";
		Trigger(player.laser, new Vector3(0.2f, 0.2f, 1));
		player.laser.AddComponent<Laser>();
		player.RagCar = Prefab("RagCar");
		player.RagCar.AddComponent<Rigidbody>();
		player.RagCar.AddComponent<RagDestruction>();
		var scanner = Child(car, "HitScanner");
		Trigger(scanner, new Vector3(1, 1, 2));
		scanner.AddComponent<PlayerHitScanner>().player = player;
		Child(car, "Shadow").AddComponent<Projetor>().target = car.transform;
		var orbit = Child(car, "OrbitCamera");
		orbit.AddComponent<Camera>();
		orbit.AddComponent<CarCamAround>().target = car.transform;
		return Engine.Prefab(car);
	}

	static GameObject Boat(string name)
	{
		var boat = Prefab(name);
		boat.tag = "Enemy";
		var enemy = boat.AddComponent<Enemy>();
		enemy.controller = boat.AddComponent<CharacterController>();
		enemy.controller.size = new Vector3(1.2f, 1, 3);
		return boat;
	}

	// A pickup drifting toward the player, with a child trigger tagged as what it gives.
	static GameObject Pickup(string tag)
	{
		var item = new GameObject("add_" + tag.ToLower());
		var power = item.AddComponent<PowerUp>();
		power.controller = item.AddComponent<CharacterController>();
		power.speedAcceleration = 30;
		power.starsystem = Child(item, "Stars").AddComponent<ParticleSystem>();
		var trigger = Child(item, tag);
		trigger.tag = tag;
		Trigger(trigger, new Vector3(1.5f, 1.5f, 1.5f));
		return Engine.Prefab(item);
	}

	static CallArray Row(float[] enemies, float[] pickups)
	{
		return new CallArray { enemy_position = enemies, addcall_position = pickups };
	}

	static GameObject Prefab(string name) { return Engine.Prefab(new GameObject(name)); }

	static GameObject Child(GameObject parent, string name)
	{
		var child = new GameObject(name);
		// The setter keeps world position, so the child stays at the origin; it lands on its
		// parent only because every parent here is still there.
		child.transform.parent = parent.transform;
		return child;
	}

	static void Trigger(GameObject go, Vector3 size)
	{
		var trigger = go.AddComponent<Collider>();
		trigger.isTrigger = true;
		trigger.size = size;
	}
}
