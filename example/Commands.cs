/*
 * Drives the game from text commands. Open loads level 1 and runs one frame. Run turns a line into
 * a GameManager button call or simulated input, advances frames, clears that input and prints a
 * status line. Wait steps whole frames until the time has passed or stopped is set.
 */
using System;
using System.Globalization;
using UnityEngine;

public static class Commands
{
	public const string Help = "commands: wait S | fire S | zoom | pause | resume | replay | menu | escape | drag DX DY [X Y] | scene";
	public static bool stopped;

	/// <summary>
	/// Found by name on every read, so it follows the camera that the latest level load created.
	/// </summary>
	public static GameManager Game => GameObject.Find("Main Camera").GetComponent<GameManager>();

	public static void Open()
	{
		stopped = false;
		// Must be set before LoadLevel, because Engine.Load calls this builder.
		Engine.levelBuilder = Level.Build;
		Application.LoadLevel(1);
		Engine.Frame();
	}

	public static void Wait(float seconds)
	{
		// Frames are counted by rounding seconds over the step: wait 1 gives 50 frames, and a
		// negative or near-zero value gives none.
		for (int i = 0; i < Math.Round(seconds / Engine.step) && !stopped; i++)
			Engine.Frame();
	}

	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float[] n = new float[5];
		bool ok = w.Length > 0 && w.Length <= 5;
		for (int i = 1; ok && i < w.Length; i++)
			ok = float.TryParse(w[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i]);
		// The key is the name plus the argument count, so "drag 10 0" becomes "drag 2". A number
		// that fails to parse, or more than four arguments, gives the empty key and prints the
		// help text.
		string command = ok ? w[0] + " " + (w.Length - 1) : "";
		switch (command)
		{
			case "wait 1": Wait(n[1]); break;
			case "fire 1":
				Game.firedownBtnScript();
				Wait(n[1]);
				Game.fireUpBtnScript();
				break;
			case "zoom 0": Game.zoomBtnScript(); break;
			case "pause 0": Game.pauseBtnScript(); break;
			case "resume 0": Game.resumeBtnScript(); break;
			case "replay 0": Game.rePlayBtnScript(); break;
			case "menu 0": Game.menuBtnScript(); break;
			case "escape 0": Input.keyDown = KeyCode.Escape; break;
			// The two-argument drag starts at 42.5% of the width and half the height, which is 544
			// by 360 on the 1280 by 720 screen.
			case "drag 2": Drag(n[1], n[2], Screen.width * 0.425f, Screen.height * 0.5f); break;
			case "drag 4": Drag(n[1], n[2], n[3], n[4]); break;
			case "scene 0":
				foreach (GameObject o in Engine.Scene())
					if (o.activeInHierarchy)
						Console.WriteLine("  " + o.name + " [" + o.tag + "] " + o.transform.position);
				return;
			default:
				Console.WriteLine(Help);
				return;
		}
		// wait and fire have already advanced frames through Wait, so only the other commands step
		// one frame here.
		if (command != "wait 1" && command != "fire 1")
			Engine.Frame();
		// Simulated input lasts for one command; it is reset here so a drag or key press is not
		// repeated by the next line.
		Input.keyDown = KeyCode.None;
		Input.mouseHeld = false;
		Input.mouseDelta = new Vector2(0, 0);
		Input.touches = new Touch[0];
		if (!stopped)
			Console.WriteLine(Status());
	}

	static void Drag(float dx, float dy, float x, float y)
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			Input.touches = new[] { new Touch { position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy) } };
		else
		{
			Input.mouseHeld = true;
			Input.mousePosition = new Vector3(x, y, 0);
			Input.mouseDelta = new Vector2(dx, dy);
		}
	}

	public static string Status()
	{
		GameManager game = Game;
		string shown = "", bar = "-";
		foreach (var d in GUI.drawn)
			if (d.image.name == "clockFG")
				bar = d.position.width.ToString("0.0", CultureInfo.InvariantCulture);
			else if (d.image.name == "texTargetPointer")
				shown += " crosshair";
		if (game.pauseObj.activeSelf) shown += " pause-dialog";
		if (game.zoomImage.activeSelf) shown += " zoom-overlay";
		if (game.gameOver.activeSelf) shown += " game-over";
		GameObject enemyFire = GameObject.Find("EnemyFireSound");
		RaycastHit hit;
		string aim = Physics.Raycast(Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.5f, 0)), out hit) ? hit.collider.gameObject.name + " [" + hit.collider.tag + "]" : "nothing";
		MouseLock look = game.GetComponent<MouseLock>();
		return string.Format(CultureInfo.InvariantCulture, "t {0:0.00} | {1} | {2} | health {3:0.00} bar {4} | sound {5}{6}{7} | fov {8} | shown:{9} | aim {10} | look {11:0.#} {12:0.#}",
			Time.time, game.currentScoreText.text, game.bestScoreText.text, GameManager.MAX_HEALTH, bar, AudioListener.volume,
			game.heliAudio.activeSelf ? " heli-audio" : "", enemyFire != null && enemyFire.GetComponent<AudioSource>().mute ? " (enemy fire muted)" : "",
			game.GetComponent<Camera>().fieldOfView, shown == "" ? " none" : shown, aim, look.rotationX, look.rotationY);
	}
}
