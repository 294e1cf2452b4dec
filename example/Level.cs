/*
 * Builds level 1 in code: the player with camera, GameManager, gun and HUD objects; soldier
 * templates for the Top_Enemy spawner; a helicopter with riders and drop-off templates; and tagged
 * surface boxes with hit effects. Effects and soldier templates are taken out of the scene by
 * Engine.Prefab, so they only act as copies. AI scripts are wired through dynamic so one helper
 * can fill the same-named fields of several script types.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Level
{
	public static void Build(int level)
	{
		// Any other index prints a message and sets Commands.stopped, which ends pending waits and
		// the input loop.
		if (level != 1)
		{
			Console.WriteLine("level " + level + ", the main menu, is not in this code: the example stops");
			Commands.stopped = true;
			return;
		}
		// Order matters here. Rider looks up the object named Player, so the player is built
		// first. The shared flame template must exist before the soldiers that store it.
		GameManager game = BuildPlayer();
		GameObject flame = Effect("Flame");
		BuildEnemies(game, flame);
		BuildHelicopter(game, flame);
		BuildSurfaces(game);
	}

	static GameObject Effect(string name)
	{
		GameObject o = Obj(name, null, 0, 0, 0);
		o.AddComponent<ParticleSystem>();
		// Taken out of the scene list, so this effect is a template: it gets no messages and is
		// not hit by rays until it is copied.
		Engine.Prefab(o);
		return o;
	}

	static void BuildSurfaces(GameManager game)
	{
		game.prefebFireEffect = Effect("FireEffect");
		game.metalEffect = Effect("MetalEffect");
		game.woodEffect = Effect("WoodEffect");
		game.concreteEffect = Effect("ConcreteEffect");
		game.waterEffect = Effect("WaterEffect");
		Box("Metal_Container", null, 4, 1.3f, 0, new Vector3(0.5f, 2, 2), "Metal");
		Box("Wood_Crate", null, 3.46f, 1.3f, -2, new Vector3(1, 1, 1), "Wood");
		Box("Concrete_Wall", null, -4, 1.3f, 0, new Vector3(0.5f, 2, 2), "Concrete");
		Box("Water", null, 0, -0.05f, 5, new Vector3(6, 0.1f, 6), "Water");
		// The water box's top is at 0 and the terrain's top is at -0.1. Terrain keeps the Untagged
		// tag, so it matches none of the four surface tags above.
		Box("Terrain", null, 0, -0.15f, 0, new Vector3(60, 0.1f, 60), "Untagged");
	}

	static GameObject Obj(string name, Transform parent, float x, float y, float z, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	static GameObject Box(string name, Transform parent, float x, float y, float z, Vector3 size, string tag)
	{
		GameObject o = Obj(name, parent, x, y, z, tag);
		o.AddComponent<BoxCollider>().size = size;
		return o;
	}

	static AnimationClip Clip(Animation animation, string name, float length)
	{
		var clip = new AnimationClip { name = name, length = length };
		animation.AddClip(clip, name);
		return clip;
	}

	/// <summary>
	/// Gives a point on a horizontal circle around the origin, where yaw 0 lies on +Z and 90 on +X.
	/// For example, yaw 30 at distance 8 gives (4, y, 6.93).
	/// </summary>
	static Vector3 Around(float yaw, float distance, float y) => new Vector3(distance * (float)Math.Sin(yaw * Mathf.Deg2Rad), y, distance * (float)Math.Cos(yaw * Mathf.Deg2Rad));

	static GameObject Point(string name, Vector3 position) => Obj(name, null, position.x, position.y, position.z);

	static GameObject Soldier(string name, string tag, params string[] clips)
	{
		GameObject o = Box(name, null, 0, 0, 0, new Vector3(0.3f, 0.9f, 0.3f), tag);
		// Gravity is off, so the body stays where the AI puts it, while the Rigidbody still lets
		// the physics step report collisions to the soldier.
		o.AddComponent<Rigidbody>().useGravity = false;
		o.AddComponent<AudioSource>();
		Animation animation = o.AddComponent<Animation>();
		foreach (string clip in clips)
			Clip(animation, clip, clip.Contains("Daying") ? 2.5f : clip.EndsWith("Fire") ? 0.5f : 1);
		// Fighter takes index 1 of GetComponentsInChildren. With the soldier's own transform at
		// index 0, that is this FirePoint.
		Obj("FirePoint", o.transform, 0, 0.3f, 0.3f);
		return o;
	}

	static dynamic Fighter<T>(GameObject soldier, Transform spot, GameObject flame, GameManager game) where T : MonoBehaviour
	{
		// dynamic lets one helper set fields that each AI type declares under the same names. A
		// field missing on T throws at run time, not at compile time.
		dynamic ai = soldier.AddComponent<T>();
		Serialize(ai);
		ai.model = soldier.transform;
		ai.player = spot;
		ai.flame = flame;
		ai.posGo = soldier.GetComponentsInChildren<Transform>()[1];
		ai.pauseCheck = ai.gameManager_var = game;
		ai.moveAnim = new AnimationClip { name = "Walk" };
		ai.attackAnim = new AnimationClip { name = "Fire" };
		ai.idleAnim = new AnimationClip { name = "Idle" };
		return ai;
	}

	static GameObject Attacker<T>(string name, string tag, string dying, float yaw, float distance, GameObject flame, GameManager game) where T : MonoBehaviour
	{
		GameObject soldier = Soldier(name, tag, "Walk", "Fire", "Idle", dying);
		Fighter<T>(soldier, Point(name + "_Spot", Around(yaw, distance, 0.45f)).transform, flame, game);
		Engine.Prefab(soldier);
		return soldier;
	}

	static void BuildEnemies(GameManager game, GameObject flame)
	{
		Obj("EnemyFireSound", null, 0, 0, 0).AddComponent<AudioSource>();
		// There are five origin yaws. Index 3 lies at 12 m and the rest at 8 m. The fourth
		// template uses yaws[4] and the fifth uses yaws[2].
		float[] yaws = { -30, 30, 60, 180, -60 };
		for (int i = 0; i < yaws.Length; i++)
			Point("Enemy_Origin_pt" + (i + 1), Around(yaws[i], i == 3 ? 12 : 8, 0.45f));

		Top_Enemy waves = Obj("Top_Enemy", null, 0, 0, 0).AddComponent<Top_Enemy>();
		waves.enemy1 = Attacker<SoldierAI>("Soldier_Belt", "Enemy1", "Daying_on_belt", yaws[0], 3, flame, game);
		waves.enemy2 = Attacker<SoldierAI>("Soldier_Squat", "Enemy2", "Daying_squat", yaws[1], 3, flame, game);
		waves.enemy4 = Attacker<SoldierAI>("Soldier_Belt2", "Enemy1", "Daying_on_belt", yaws[4], 3, flame, game);
		waves.enemy5 = Attacker<SoldierAI>("Soldier_Squat2", "Enemy2", "Daying_squat", yaws[2], 3, flame, game);

		// Set field by field instead of through Fighter: RocketSoldierAI uses IdleAnim, dieAnim
		// and rocketPostion, and gets no flame or game manager.
		GameObject rocketeer = Soldier("Marine_Troop_RocketGun", "Enemy3", "MRG_Walk", "MRG_Fire", "MRG_Idle", "MRG_Daying_squat");
		RocketSoldierAI rockets = rocketeer.AddComponent<RocketSoldierAI>();
		Serialize(rockets);
		rockets.model = rocketeer.transform;
		rockets.player = Point("Rocket_Spot", new Vector3(0, 0.45f, -0.5f)).transform;
		rockets.moveAnim = new AnimationClip { name = "MRG_Walk" };
		rockets.attackAnim = new AnimationClip { name = "MRG_Fire" };
		rockets.IdleAnim = new AnimationClip { name = "MRG_Idle" };
		rockets.dieAnim = new AnimationClip { name = "MRG_Daying_squat" };
		rockets.rocketPostion = Obj("RocketPosition", rocketeer.transform, 0, 0, 0.45f);
		GameObject rocket = Obj("Rocket", rocketeer.transform, 0.1f, 0.35f, 0);
		rocket.AddComponent<TrailRenderer>();
		rocket.AddComponent<RocketCollision>();
		waves.enemy3 = rocketeer;
		Engine.Prefab(rocketeer);

		GameObject top = Soldier("Top_Enemy_Soldier", "TopEnemy", "Walk", "Fire", "Idle", "Daying_on_back");
		Transform topSpot = Point("Top_Enemy_Spot", new Vector3(-0.5546291f, 2.2f, -0.988575f)).transform;
		// Both scripts sit on the same soldier with the same spot. The SoldierAI one starts
		// disabled and is handed to the stair script as SoldAIscriptInvoke.
		dynamic stairs = Fighter<StairSoldierAI>(top, topSpot, flame, game);
		dynamic topSoldier = Fighter<SoldierAI>(top, topSpot, flame, game);
		topSoldier.enabled = false;
		stairs.SoldAIscriptInvoke = topSoldier;
		waves.top_enemy = top;
		Engine.Prefab(top);
	}

	static HeliSoldierAI Rider(string name, string tag, string dying, float x, Transform heli, GameObject flame, GameManager game)
	{
		GameObject soldier = Soldier(name, tag, "Walk", "Fire", "Idle", "Run", dying);
		// Riders are children of the helicopter. Engine.Prefab is never called on them, so they
		// stay in the scene and move with it.
		soldier.transform.parent = heli;
		soldier.transform.localPosition = new Vector3(x, -0.5f, 0.3f);
		Transform spot = Obj(name + "_Landing_Spot", heli, x, -0.5f, -0.6f).transform;
		dynamic rider = Fighter<HeliSoldierAI>(soldier, spot, flame, game);
		rider.runAnim = new AnimationClip { name = "Run" };
		rider.player2 = GameObject.Find("Player").transform;
		rider.AIScriptInvoke = Fighter<SoldierAI>(soldier, spot, flame, game);
		rider.AIScriptInvoke.enabled = rider.enabled = false;
		return rider;
	}

	static void BuildHelicopter(GameManager game, GameObject flame)
	{
		// Starts 25 m along -X from Heli_Target at the same height and depth. The return target
		// climbs to 12 and goes out to z 40.
		GameObject heli = Obj("Enemy_Helicopter", null, -30, 4, 7);
		heli.AddComponent<AudioSource>();
		HeliScriptInvoke script = heli.AddComponent<HeliScriptInvoke>();
		Serialize(script);
		script.ArrivingScript = heli.AddComponent<HeliAI>();
		script.ArrivingScript.target = Point("Heli_Target", new Vector3(-5, 4, 7)).transform;
		script.ArrivingScript.maxMovementSpeed = 3;
		script.DepartingScript = heli.AddComponent<HeliAIReturn>();
		script.DepartingScript.target = Point("Heli_Return_Target", new Vector3(-5, 12, 40)).transform;
		script.DepartingScript.maxMovementSpeed = 3;
		// Both movement scripts start disabled; the HeliScriptInvoke component holds both
		// references.
		script.ArrivingScript.enabled = script.DepartingScript.enabled = false;
		heli.AddComponent<HeliMainWing>().topfan = Obj("Main_Rotor", heli.transform, 0, 0.8f, 0);
		heli.AddComponent<HeliBackWingSpin>().backFan = Obj("Tail_Rotor", heli.transform, 0, 0.5f, -3);

		script.heliEnemyInstantiation = heli.AddComponent<HeliEnemyInstantiate>();
		script.heliEnemyInstantiation.enabled = false;
		Point("ins", new Vector3(-4, 0.45f, 6));
		script.heliEnemyInstantiation.sittingEnemy = Attacker<HeliSoldierAttackAI>("Heli_Sitting_Enemy", "HeliSittingEnemy", "Daying_squat", -15, 2.2f, flame, game);
		script.heliEnemyInstantiation.enemy1 = Attacker<HeliSoldierAttackAI>("Heli_Enemy1", "HeliStandingEnemy", "Daying_on_belt", -45, 2.2f, flame, game);
		script.heliEnemyInstantiation.enemy2 = Attacker<HeliSoldierAttackAI>("Heli_Enemy2", "HeliStandingEnemy", "Daying_on_belt", -75, 2.2f, flame, game);
		script.heliEnemyInstantiation.enemy3 = Attacker<HeliSoldierAttackAI>("Heli_Enemy3", "HeliStandingEnemy", "Daying_on_belt", -105, 2.2f, flame, game);

		script.heliSittingEnemyScriptOn = Rider("Heli_Sitting_Rider", "HeliSittingEnemy", "Daying_squat", -0.9f, heli.transform, flame, game);
		script.heliStandingEnemy1ScriptOn = Rider("Heli_Rider1", "HeliStandingEnemy", "Daying_on_belt", -0.3f, heli.transform, flame, game);
		script.heliStandingEnemy2ScriptOn = Rider("Heli_Rider2", "HeliStandingEnemy", "Daying_on_belt", 0.3f, heli.transform, flame, game);
		script.heliStandingEnemy3ScriptOn = Rider("Heli_Rider3", "HeliStandingEnemy", "Daying_on_belt", 0.9f, heli.transform, flame, game);
	}

	static GameObject Hidden(string name, Transform parent)
	{
		GameObject o = Obj(name, parent, 0, 0, 0);
		o.SetActive(false);
		return o;
	}

	/// <summary>
	/// Gives every public AudioClip field a clip named after the field, so played sounds print that
	/// name. Every public GUIStyle field gets an empty style, and other fields are left as they
	/// are.
	/// </summary>
	static void Serialize(Component script)
	{
		foreach (FieldInfo f in script.GetType().GetFields())
			if (f.FieldType == typeof(AudioClip))
				f.SetValue(script, new AudioClip { name = f.Name });
			else if (f.FieldType == typeof(GUIStyle))
				f.SetValue(script, new GUIStyle());
	}

	static GameManager BuildPlayer()
	{
		GameObject player = Obj("Player", null, 0, 0.392745f, 0);
		GameObject camera = Obj("Main Camera", player.transform, 0, 0.9070835f, 0, "MainCamera");
		camera.AddComponent<Camera>().fieldOfView = 40;
		camera.AddComponent<AudioSource>();
		GameManager game = camera.AddComponent<GameManager>();
		camera.GetComponent<CharacterController>().size = new Vector3(0.3f, 0.3f, 0.3f);
		// One MouseLock fills both Script and rotationScript; Commands.Status prints its rotation
		// as the look values.
		game.Script = game.rotationScript = camera.AddComponent<MouseLock>();
		game.cameraPos = camera.transform;
		Serialize(game);
		game.guiSkin = new GUISkin { customStyles = new[] { new GUIStyle(), new GUIStyle(), new GUIStyle() } };

		Obj("heliInterier", player.transform, -0.0170173f, 1.294332f, -0.1130926f);
		Box("Capsule", player.transform, 0, 0.6f, 0, new Vector3(1, 1.6f, 1), "Player");
		game.heliAudio = Obj("heliAudio", player.transform, 0, 1.3f, 0);
		game.heliAudio.AddComponent<AudioSource>();
		game.explosion = Hidden("explosion", player.transform);
		game.explosion.AddComponent<ParticleSystem>();

		game.Player_Gun = Obj("Player_Gun", camera.transform, 0.2f, -0.2f, 0.4f);
		game.GunMachine = Obj("GunMachine", game.Player_Gun.transform, 0, 0, 0);
		Animation gun = game.GunMachine.AddComponent<Animation>();
		Clip(gun, "Fire", 0.1f);
		Clip(gun, "Reload", 2);
		game.muzzleFlash = Obj("muzzle_flash", game.GunMachine.transform, 0, 0, 0.5f).AddComponent<Renderer>();

		GameObject canvas = Obj("Canvas", null, 0, 0, 0);
		game.currentScoreText = Obj("Score", canvas.transform, 0, 0, 0).AddComponent<Text>();
		game.bestScoreText = Obj("Best", canvas.transform, 0, 0, 0).AddComponent<Text>();
		// These start inactive; Status lists each one as shown once the game activates it.
		game.pauseObj = Hidden("PauseDialog", canvas.transform);
		game.zoomImage = Hidden("ZoomOverlay", canvas.transform);
		game.gameOver = Hidden("GameOver", canvas.transform);
		return game;
	}
}
