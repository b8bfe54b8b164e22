/*
 * Reads commands from the console, one per line, and drives the stub player loop in frames of
 * Frame seconds, printing after each command what it changed. The static constructor has to run
 * before any load, because it points SceneManager at the scene list and builder in Scenes and
 * hooks the log and quit events. Run first records which objects are active, the PlayerPrefs
 * values and the count of opened URLs. It then lets Command act and choose how many frames to run,
 * runs them, and reports the differences together with the logs gathered meanwhile. Setting quit
 * stops the read loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Plays the engine's part for the game's scripts: loads the scenes that Scenes builds, runs frames
/// of 0.1 s and passes the player's commands on. After each command it tells what changed.
/// </summary>
public static class Player
{
	public const float Frame = 0.1f;
	public static bool quit;
	static readonly Dictionary<string, int> logs = new Dictionary<string, int>();

	static Player()
	{
		Screen.width = 1000;
		Screen.height = 560;
		SceneManager.scenes = Scenes.order;
		SceneManager.build = Scenes.Build;
		// Identical messages are counted, not repeated, so Run can print each one once with
		// "(xN)".
		Application.logMessageReceived += message => logs[message] = logs.TryGetValue(message, out int count) ? count + 1 : 1;
		Application.quitting += () => quit = true;
	}

	/// <summary>Takes the platform the engine reports as its one optional argument (Android unless given).</summary>
	static void Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// An unknown platform name throws here, outside the catch in Run, and ends the program.
		if (args.Length > 0) Application.platform = Enum.Parse<RuntimePlatform>(args[0]);
		Console.Write(Load("Splash"));
		string line;
		// Lines that are blank, or only a '#' comment, are skipped without being echoed.
		while (!quit && (line = Console.ReadLine()) != null)
			if (line.Split('#')[0].Trim().Length > 0)
				Console.Write("> " + line.Trim() + "\n" + Run(line));
	}

	/// <summary>Loads the scene and gives it its first frame.</summary>
	public static string Load(string scene)
	{
		// LoadLevel only queues the scene; it is built at the end of the frame that Run then runs,
		// so the report opens with "scene Splash".
		Application.LoadLevel(scene);
		return Run("wait " + Frame.ToString(CultureInfo.InvariantCulture));
	}

	/// <summary>Runs one command and returns what changed, a line each.</summary>
	public static string Run(string line)
	{
		// Text after '#' is dropped, and repeated spaces give no empty words.
		string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		// Snapshot of activeSelf for every object in the current scene, taken before the command
		// acts.
		var active = SceneManager.objects.ToDictionary(o => o, o => o.activeSelf);
		var prefs = new Dictionary<string, int>(PlayerPrefs.values);
		int urls = Application.openedURLs.Count;
		StringBuilder said = new StringBuilder();
		int frames = 1;
		// frames stays 1 when Command throws, so a usage error still advances one frame.
		try { frames = Command(words, said); }
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
			// For example, "touch Began 5" has no words[3] and prints "usage: touch needs PHASE X
			// Y". Exceptions of other types propagate.
			said.AppendLine("usage: " + words[0] + " needs " + (words[0] == "touch" ? "PHASE X Y" : words[0] == "wait" ? "SECONDS" : "a name"));
		}
		bool loaded = false, anyLoaded = false;
		// After a frame that loads a scene, one more frame runs even past frames, so the new scene
		// gets its Start. "wait 0" gives frames 0 and runs no frame.
		for (int i = 0; i < frames || loaded; i++)
			if (loaded = SceneManager.Frame(Frame))
			{
				anyLoaded = true;
				said.AppendLine("scene " + Scenes.order[SceneManager.loadedLevel]);
			}
		// On/off lines are skipped after a load, because the snapshot holds the old scene's
		// objects.
		if (!anyLoaded)
			foreach (var o in active.Where(o => o.Key.activeSelf != o.Value))
				said.AppendLine((o.Value ? "off " : "on ") + o.Key.name);
		// Reports keys that are new or whose value changed.
		foreach (var pref in PlayerPrefs.values.Where(p => !prefs.TryGetValue(p.Key, out int old) || old != p.Value))
			said.AppendLine("PlayerPrefs " + pref.Key + "=" + pref.Value);
		// Only URLs opened during this command, because the earlier count is skipped.
		foreach (string url in Application.openedURLs.Skip(urls)) said.AppendLine("url " + url);
		foreach (var log in logs) said.AppendLine("log " + log.Key + (log.Value > 1 ? " (x" + log.Value + ")" : ""));
		// Cleared so that each message appears in one report only.
		logs.Clear();
		if (quit) said.AppendLine("quit");
		return said.ToString();
	}

	/// <summary>Does what the command asks before its frames; returns how many frames it runs.</summary>
	static int Command(string[] words, StringBuilder said)
	{
		// Joining the remaining words lets names with spaces, such as "Main Camera", work. name is
		// null when no argument is given.
		string name = words.Length > 1 ? string.Join(" ", words.Skip(1)) : null;
		switch (words[0])
		{
			case "click":
				MonoBehaviour script = Scripts().FirstOrDefault(s => Button(s, name) != null);
				if (script == null) said.AppendLine("no button " + name);
				else
					try { Button(script, name).Invoke(script, null); }
					catch (TargetInvocationException e) { SceneManager.Log(e.InnerException); }
				return 1;
			case "enter":
			case "exit":
				// An active marker without a Collider returns silently; a missing or inactive one
				// is reported by Active.
				Collider marker = Active(name, said) ? GameObject.Find(name).GetComponent<Collider>() : null;
				if (marker == null) return 1;
				foreach (string rider in new[] { "Bus", "Guide" })
					if (GameObject.Find(rider) != null)
						GameObject.Find(rider).SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", marker);
				return 1;
			case "hit":
				// The Bus check runs only when the named object is active.
				if (Active(name, said) && Active("Bus", said))
					GameObject.Find("Bus").SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.Find(name) });
				return 1;
			case "key":
				// The key is down for the next frame only, since Input.EndFrame clears keys. An
				// unknown name leads to the usage message.
				Input.keys.Add(Enum.Parse<KeyCode>(name));
				return 1;
			case "touch":
				Vector2 point = new Vector2(float.Parse(words[2], CultureInfo.InvariantCulture), float.Parse(words[3], CultureInfo.InvariantCulture));
				TouchPhase phase = Enum.Parse<TouchPhase>(words[1]);
				// Only finger 0 exists; it is replaced, not added again.
				Input.touches.RemoveAll(t => t.fingerId == 0);
				Input.touches.Add(new Touch { position = point, phase = phase, fingerId = 0 });
				Input.mousePosition = point;
				return 1;
			case "wait":
				// "wait 1" gives 1 / 0.1 = 10 frames and "wait 0.3" gives 3. A missing argument
				// makes float.Parse throw an ArgumentException, which leads to the usage message.
				return (int)Math.Round(float.Parse(name, CultureInfo.InvariantCulture) / Frame);
			case "show":
				// Searches inactive objects too, unlike GameObject.Find.
				GameObject shown = SceneManager.objects.FirstOrDefault(o => o.name == name);
				if (shown == null) said.AppendLine("no object " + name);
				else Show(shown, said);
				return 1;
			default:
				said.AppendLine("unknown command " + words[0] + " (click, enter, exit, hit, key, touch, wait, show)");
				return 1;
		}
	}

	static IEnumerable<MonoBehaviour> Scripts()
	{
		// Only objects active in the hierarchy count; a script's enabled flag is not checked.
		return SceneManager.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>());
	}

	static MethodInfo Button(MonoBehaviour script, string name)
	{
		// DeclaredOnly keeps inherited methods such as StartCoroutine from counting as buttons,
		// and Type.EmptyTypes allows parameterless methods only.
		return script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
	}

	static bool Active(string name, StringBuilder said)
	{
		// Find skips inactive objects, so an inactive object is reported as missing.
		if (GameObject.Find(name) != null) return true;
		said.AppendLine("no active object " + name);
		return false;
	}

	static void Show(GameObject shown, StringBuilder said)
	{
		said.AppendLine(shown.name + (shown.activeInHierarchy ? " active" : " inactive") + ", tag " + shown.tag);
		foreach (Component part in shown.GetComponents<Component>())
		{
			// Lists public and private fields alike. It skips those declared on MonoBehaviour and
			// auto-property backing fields, whose names begin with '<'.
			var fields = part.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)
				.Where(f => f.DeclaringType != typeof(MonoBehaviour) && !f.Name.StartsWith("<"))
				.Select(f => f.Name + "=" + Describe(f.GetValue(part)));
			said.AppendLine("  " + part.GetType().Name + ": " + string.Join(", ", fields));
		}
	}

	/// <summary>
	/// Engine objects are shown by name, and collections are expanded item by item. Strings are
	/// excluded from the IEnumerable case so that they do not print as characters.
	/// </summary>
	static string Describe(object value)
	{
		if (value == null) return "null";
		if (value is GameObject) return ((GameObject)value).name;
		if (value is Component) return ((Component)value).gameObject.name;
		if (value is Texture) return ((Texture)value).name;
		if (value is Material) return "{mainTexture=" + Describe(((Material)value).mainTexture) + "}";
		if (value is float) return ((float)value).ToString(CultureInfo.InvariantCulture);
		if (value is IEnumerable && !(value is string)) return "[" + string.Join(", ", ((IEnumerable)value).Cast<object>().Select(Describe)) + "]";
		return value.ToString();
	}
}
