// The engine's part: builds the scenes in code, runs the frames and feeds the keys and clicks
// read from standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Scripts whose Start has already run; Load empties it with the scene, so the scripts of a new
	/// scene get Start in their first frame.
	/// </summary>
	static HashSet<MonoBehaviour> started = new();

	public static void Main()
	{
		Time.time = 0;
		// A fixed step of 1/30 s, so 30 frames make one second of Time.time.
		Time.deltaTime = 1 / 30f;
		Application.quit = false;
		Load(0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Keys held, an optional click x,y and an optional number of frames.
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Each word that begins with a letter is a key held for every frame of this line, but
			// it counts as pressed only in the first frame, because down is cleared after that
			// frame; "w 30" holds w for 30 frames.
			Input.held = words.Where(w => char.IsLetter(w[0])).ToHashSet();
			Input.down = new(Input.held);
			// A word with a comma is a click, such as "800,550", and GUI sees it only in the
			// line's first frame.
			float[] click = words.FirstOrDefault(w => w.Contains(','))?.Split(',').Select(float.Parse).ToArray();
			GUI.click = click == null ? null : new Vector2(click[0], click[1]);
			// The count is the first other word that starts with a digit; with none, as for
			// "800,550" alone, one frame runs.
			int frames = int.Parse(words.FirstOrDefault(w => char.IsDigit(w[0]) && !w.Contains(',')) ?? "1");
			for (int i = 0; i < frames; i++)
			{
				if (Frame())
				{
					Console.WriteLine("quit");
					return;
				}
				Input.down.Clear();
				GUI.click = null;
			}
			// Each input line prints one line: the time, the GUI text, then each object's name,
			// position and angles, marked hidden when its Renderer is disabled.
			Console.WriteLine($"{Time.time:F2} {GUI.text}" + string.Concat(GameObject.all.Select(o => $"| {o.name} {o.transform.position} {o.transform.eulerAngles}"
				+ (o.GetComponent<Renderer>()?.enabled == false ? " hidden " : " "))));
		}
	}

	// One frame; true when the game quits.
	static bool Frame()
	{
		Time.time += Time.deltaTime;
		// The list is taken once, so components added during this frame get no calls before the
		// next frame.
		MonoBehaviour[] scripts = GameObject.all.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
		foreach (MonoBehaviour script in scripts)
		{
			if (started.Add(script))
			{
				Call(script, "Start");
			}
		}
		foreach (MonoBehaviour script in scripts)
		{
			Call(script, "Update");
		}
		Collider[] colliders = GameObject.all.SelectMany(o => o.components).OfType<Collider>().ToArray();
		foreach (Collider a in colliders)
		{
			foreach (Collider b in colliders)
			{
				// Every ordered pair is checked, so both sides of an overlap get OnTriggerStay
				// every frame; the player at (0,0,-10) with radius 1 against the planet with
				// radius 10 gives 10 < 11, so they touch from the first frame.
				if (a != b && System.Numerics.Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
				{
					foreach (MonoBehaviour script in a.gameObject.components.OfType<MonoBehaviour>())
					{
						Call(script, "OnTriggerStay", b);
					}
				}
			}
		}
		GUI.text = "";
		foreach (MonoBehaviour script in scripts)
		{
			Call(script, "OnGUI");
		}
		// A requested scene is built only after all of this frame's calls, and its scripts start
		// in the next frame.
		if (Application.level != null)
		{
			Load(Application.level);
		}
		return Application.quit;
	}

	// Unity calls these by name, private ones too.
	static void Call(MonoBehaviour script, string method, params object[] args)
	{
		script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
	}

	// Scene 0 is the menu, scene 1 ("Main") the game.
	static void Load(object level)
	{
		Application.level = null;
		GameObject.all.Clear();
		started.Clear();
		// Only the boxed int 0 gives the menu; any other request, such as LoadLevel("Main") or 1,
		// builds the game scene.
		if (level is 0)
		{
			new GameObject("Menu").AddComponent<Menu>();
			return;
		}
		GameObject planet = new("pSphere1");
		planet.AddComponent<WorldController>();
		planet.AddComponent<Collider>().radius = 10;
		GameObject player = new("Player");
		player.transform.position = new Vector3(0, 0, -10);
		player.transform.eulerAngles = new Vector3(180, 0, 0);
		player.AddComponent<PlayerController>();
		player.AddComponent<Collider>();
		new GameObject("Ship_Mesh1").AddComponent<Renderer>();
		new GameObject("Rock").AddComponent<Collider>().transform.position = new Vector3(0, 5, -8.7f);
		new GameObject("Main Camera").AddComponent<CameraController>();
		camScript follow = new GameObject("Follow Camera").AddComponent<camScript>();
		follow.player = player;
		follow.offset = new Vector3(0, 2, -5);
		follow.lag = true;
		follow.speed = 0.5f;
		follow.shakeSpeed = 0.2f;
		new GameObject("Game Manager").AddComponent<GameManager>();
	}
}
