using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Level
{
	public static void Build(int level)
	{
		if (level != 1)
		{
			Console.WriteLine("level " + level + ", the main menu, is not in this code: the example stops");
			Commands.stopped = true;
			return;
		}
		BuildPlayer();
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

	static GameObject Hidden(string name, Transform parent)
	{
		GameObject o = Obj(name, parent, 0, 0, 0);
		o.SetActive(false);
		return o;
	}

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
		game.pauseObj = Hidden("PauseDialog", canvas.transform);
		game.zoomImage = Hidden("ZoomOverlay", canvas.transform);
		game.gameOver = Hidden("GameOver", canvas.transform);
		return game;
	}
}
