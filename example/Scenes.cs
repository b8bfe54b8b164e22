/*
 * Makes each scene's objects when SceneManager asks for them, after the previous scene's objects
 * were cleared; GameObject's constructor itself adds each one to SceneManager.objects. Build adds
 * an ADmob ads object to every scene and then the scene's own objects. Last it calls Wire, which
 * fills the public fields that are still null. The order array is the build index that
 * LoadLevel(int) and loadedLevel use.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, made as the engine's scene files would make them: each object carries the
/// name and tag the scripts look up, and each script's empty public fields are wired to the object
/// of the same name (any case), or to a texture named after the field.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Index 0 is Splash and index 3 is LevelSelection; indexes 4 to 13 are Level1 to Level10.
	/// </summary>
	public static readonly string[] order = new[] { "Splash", "MainMenu", "VehicleSelection", "LevelSelection" }
		.Concat(Enumerable.Range(1, 10).Select(n => "Level" + n)).ToArray();

	/// <summary>
	/// Any other name is taken as a level: "Level7" builds level 7, and a name without a number
	/// after its first five letters makes int.Parse throw.
	/// </summary>
	public static void Build(string scene)
	{
		Make("ADmob").AddComponent<AndroidGoogleAdsExample>();
		if (scene == "Splash")
			Make("Splash").AddComponent<Splash>();
		else if (scene == "MainMenu")
		{
			Make("UIMainMenuController").AddComponent<UIMainMenuController>();
			Make("MainPanel");
			Sound("btnSound");
			Make("SoundCross");
			// It starts inactive, so Find cannot see it, yet Wire can still hand it to scripts,
			// because Wire searches all objects.
			Make("exitPanel", active: false);
		}
		else if (scene == "VehicleSelection")
		{
			Make("VehicleSelection").AddComponent<VehicleSelection>();
			Sound("btnSound");
			Make("truck").AddComponent<Renderer>();
		}
		else if (scene == "LevelSelection")
		{
			Make("UILevelSelection").AddComponent<UILevelSelection>();
			Sound("btnSound");
			Make("loading");
			// Lock objects exist for levels 2 to 10 only.
			for (int n = 2; n <= 10; n++) Make("lock" + n);
		}
		else
			Level(int.Parse(scene.Substring("Level".Length)));
		// Wire runs last so every object exists; fields already set in Level are not null and are
		// kept.
		Wire();
	}

	/// <summary>
	/// Levels 1-3 have two bays, 4 three with walkers, 5-8 four and 9-10 five with walkers. Where a
	/// bay script finds a bay's passengers by name they start on; those it is handed start off.
	/// </summary>
	static void Level(int number)
	{
		// Level 6, for example, gives 4 bays.
		int bays = number <= 3 ? 2 : number == 4 ? 3 : number <= 8 ? 4 : 5;
		// walkers[k - 1] is the number of walkers at bay k. Level 4 puts 4 at bay 1 and 3 at bay
		// 2; levels 9 and 10 put 2 at each of bays 1 to 4 and none at bay 5.
		int[] walkers = number == 4 ? new[] { 4, 3 } : number >= 9 ? new[] { 2, 2, 2, 2 } : new int[0];
		GameObject bus = Make("Bus");
		bus.AddComponent<Rigidbody>();
		if (number <= 3) bus.AddComponent<ParkingScript>();
		else if (number == 4) bus.AddComponent<ParkingLevel4>();
		else if (number <= 8) bus.AddComponent<ParkingLevel5>();
		else bus.AddComponent<ParkingLevel9>();
		bus.AddComponent<HealthBar>().hbar = Make("HealthBar").AddComponent<Image>();
		GameObject body = Make("body", bus, tag: "body");
		body.AddComponent<Renderer>();
		body.AddComponent<ColorController>().truck = body;
		Make("fr", bus, tag: "fr");
		Make("fl", bus, tag: "fl");

		GameObject cube = Make("Cube", position: new Vector3(0, 0, 20)), cube1 = Make("Cube1", position: new Vector3(20, 0, 40));
		cube.AddComponent<Collider>();
		cube1.AddComponent<Collider>();
		// Slot 0 is unused so that parking[k] matches "Parking" + k.
		Transform[] parking = new Transform[bays + 1];
		int walker = 0;
		for (int k = 1; k <= bays; k++)
		{
			// Only Parking1 starts active. Bay 3, for example, sits at (60, 0, 180).
			parking[k] = Make("Parking" + k, active: k == 1, position: new Vector3(30 * (k - 1), 0, 60 * k)).transform;
			foreach (string side in new[] { "Front", "Back", "Left", "Right" })
				Make(side + k, parking[k].gameObject).AddComponent<Collider>();
			Make("Passengers" + k, active: k <= walkers.Length);
			// The guard k <= walkers.Length in the loop condition keeps walkers from being indexed
			// past its end.
			for (int j = 0; k <= walkers.Length && j < walkers[k - 1]; j++)
			{
				// The counter runs across bays: level 4 makes P1 to P4 at bay 1 and P5 to P7 at
				// bay 2, each 6 + j units along x from its bay.
				GameObject p = Make("P" + ++walker, position: parking[k].position + new Vector3(6 + j, 0, 0));
				p.AddComponent<Animation>();
				InstantiateController walk = p.AddComponent<InstantiateController>();
				// Disabled, so the player loop neither starts nor updates it until it is enabled.
				walk.enabled = false;
				walk.speed = 2;
				walk.target = new[] { parking[k], bus.transform };
			}
		}
		// The Guide rides under the Bus and is routed through the two cubes to the first bay.
		Make("Guide", bus).AddComponent<AutoRotate>().gcs = new[] { cube.transform, cube1.transform, parking[1] };
		Make("Arrow").AddComponent<TargetScript>().target = parking[1];

		GameObject camera = Make("Main Camera", tag: "MainCamera");
		camera.AddComponent<AudioSource>();
		VehicleCamera follow = camera.AddComponent<VehicleCamera>();
		follow.target = bus.transform;
		follow.Angle = 20;
		follow.height = 1;
		follow.distance = 28.4f;

		foreach (string name in new[] { "CrowdCheers", "TouristWalking", "BusHitSound", "BtnSound", "MissionStart", "IdleSound" })
			Sound(name);
		foreach (string name in new[] { "MissionComplete", "MissionFailOnHealth", "TimeOver" })
			Sound(name).enabled = false;
		// These two sound objects start inactive, unlike the disabled sources above, whose objects
		// stay active.
		Sound("RaceSound", false);
		Sound("ReverseSound", false);

		GameObject gamePlay = Make("GamePlay");
		foreach (string name in new[] { "PausePanel", "CompletePanel", "FailPanel", "cameraView" })
			Make(name, active: false);
		GameObject brief = Make("BriefScreen", active: false);
		for (int n = 1; n <= 10; n++) Make("L" + n, brief, false);
		Make("Road", tag: "Road");
		Make("Wall");
		Make("HeavySoldier", tag: "HeavySoldier");

		Make("UINController").AddComponent<UINController>().GamePanel = gamePlay;
		TimeController timer = Make("TimeController").AddComponent<TimeController>();
		timer.timerText = Make("Timer").AddComponent<Text>();
		timer.minuites = 3;
		GameObject wheel = Make("SteeringController");
		SteeringController steering = wheel.AddComponent<SteeringController>();
		steering.orthoCamera = wheel.AddComponent<Camera>();
		// Set here, so Wire does not replace it with a texture named after the field.
		steering.text = new Texture2D { name = "Wheel" };
		steering.maxRotation = 360;
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged", Vector3 position = default(Vector3))
	{
		GameObject made = new GameObject(name);
		made.tag = tag;
		// parent only records the link; position is set on its own and is not relative to the
		// parent.
		made.transform.parent = parent == null ? null : parent.transform;
		made.transform.position = position;
		made.SetActive(active);
		return made;
	}

	static AudioSource Sound(string name, bool active = true)
	{
		return Make(name, active: active).AddComponent<AudioSource>();
	}

	static void Wire()
	{
		foreach (MonoBehaviour script in SceneManager.objects.SelectMany(o => o.GetComponents<MonoBehaviour>()))
			foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				// Fields the scene already set are left as they are.
				if (field.GetValue(script) != null) continue;
				if (field.FieldType == typeof(GameObject))
					field.SetValue(script, SceneManager.objects.FirstOrDefault(o => string.Equals(o.name, field.Name, StringComparison.OrdinalIgnoreCase)));
				else if (field.FieldType == typeof(Texture))
					field.SetValue(script, new Texture2D { name = field.Name });
			}
	}
}
