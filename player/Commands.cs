// The host's part: plays typed commands into the stand-in engine, a frame at a time, as a person
// would touch, type and drive. See README.md for the commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Commands
{
	/// <summary>
	/// Reads until the input ends or a quit line comes, skipping blank lines and lines that start
	/// with #. A bad number, an unknown key name or a missing word is printed with its line, and
	/// the run goes on.
	/// </summary>
	public static void Run(TextReader input)
	{
		string line;
		while ((line = input.ReadLine()) != null)
		{
			line = line.Trim();
			if (line == "" || line.StartsWith("#")) continue;
			if (line == "quit") return;
			try { Do(line); }
			catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException) { Console.WriteLine(line + ": " + e.Message); }
			// Stops once a script has called Application.Quit during the frames this command
			// played.
			if (Host.QuitRequested) return;
		}
	}

	public static void Do(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// rest is everything after the first word, so load, click, key and show accept names that
		// contain spaces.
		string rest = line.Substring(words[0].Length).Trim();
		switch (words[0])
		{
			case "load": Application.LoadLevel(rest); Host.Frames(1); break;
			// A frame lasts 0.02 s at timeScale 1, so "wait 1" plays 50 frames and "wait 0.03"
			// rounds 1.5 to 2.
			case "wait": Host.Frames((int)Math.Round(float.Parse(rest) / 0.02f)); break;
			case "click": Drag(rest, 0, 0); break;
			case "drag": Drag(words[1], float.Parse(words[2]), float.Parse(words[3])); break;
			case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), rest)); break;
			case "move": Find(words[1]).transform.position = new Vector3(float.Parse(words[2]), float.Parse(words[3]), float.Parse(words[4])); Host.Frames(1); break;
			case "send": Send(words); break;
			case "show": Console.Write(Host.Show(rest == "" ? null : Find(rest))); break;
			case "prefs": if (File.Exists(Host.PrefsFile)) Console.Write(File.ReadAllText(Host.PrefsFile)); break;
			default: Console.WriteLine("unknown command: " + line); break;
		}
	}

	static GameObject Find(string name)
	{
		GameObject g = GameObject.Find(name);
		if (g == null) throw new ArgumentException("no active object " + name);
		return g;
	}

	// Where the pointer must be for a camera that sees the object's collider to hit it.
	static Vector3 ScreenPoint(GameObject g)
	{
		BoxCollider box = g.GetComponent<BoxCollider>();
		if (box == null) throw new ArgumentException(g.name + " has no collider");
		// Cameras are tried highest depth first, the same order Engine.Mouse uses to pick what a
		// press hits.
		foreach (Camera cam in Camera.allCameras.OrderByDescending(c => c.depth))
		{
			Vector3 p = cam.WorldToScreenPoint(g.transform.position + box.center);
			if (p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height
				&& Physics.RaycastAll(cam.ScreenPointToRay(p)).Any(h => h.collider == box))
				return p;
		}
		throw new ArgumentException(g.name + " is not on screen");
	}

	// The pointer is the mouse, and on a phone a finger too.
	static void Touch(Vector2 p, bool pressed, TouchPhase phase)
	{
		Host.SetPointer(p, pressed);
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
			Host.SetTouches(new Touch { position = p, phase = phase });
		Host.Frames(1);
	}

	static void Drag(string name, float dx, float dy)
	{
		Vector3 p = ScreenPoint(Find(name));
		Touch(p, true, TouchPhase.Began);
		// A drag moves in five equal steps, so dx 100 puts the pointer 20, 40, 60, 80 and then 100
		// pixels right. A click has no offset and skips the loop.
		for (int i = 1; i <= 5 && (dx != 0 || dy != 0); i++)
			Touch(new Vector2(p.x + dx * i / 5, p.y + dy * i / 5), true, TouchPhase.Moved);
		// Releasing at Input.mousePosition lifts the pointer where the last step left it.
		Touch(Input.mousePosition, false, TouchPhase.Ended);
		Host.Frames(1);
	}

	/// <summary>
	/// The key is held for one frame, where GetKeyDown is true, and released on the next, where
	/// GetKeyUp is true.
	/// </summary>
	static void Key(KeyCode key)
	{
		Host.SetKey(key, true);
		Host.Frames(1);
		Host.SetKey(key, false);
		Host.Frames(2);
	}

	static void Send(string[] words)
	{
		object arg = null;
		if (words.Length > 3)
		{
			float number;
			// A fourth word is tried first as an active object's name, then as a number, and is
			// otherwise passed as a string. With three words the message gets null.
			arg = GameObject.Find(words[3]);
			if (arg == null) arg = float.TryParse(words[3], out number) ? (object)number : words[3];
		}
		Find(words[1]).SendMessage(words[2], arg);
		Host.Frames(1);
	}
}
