// Stand-in for the game engine's objects, scripts and player loop (UnityEngine). It is not the
// engine: it keeps only the members the game's scripts call and does their work plainly, with no
// renderer, physics or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		bool active = true;
		readonly List<Component> components = new List<Component>();

		/// <summary>Joins the loaded scene, as a new object does in the engine.</summary>
		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			SceneManager.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		/// <summary>An object under an inactive parent counts as inactive.</summary>
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>Finds subclasses too; null when the object has none.</summary>
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

		/// <summary>Deactivating ends the coroutines of the scripts it leaves inactive.</summary>
		public void SetActive(bool value)
		{
			active = value;
			SceneManager.routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
		}

		/// <summary>Calls the method on every script of this object that has it.</summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
				SceneManager.Call(script, methodName, value);
		}

		public static GameObject Find(string name)
		{
			return SceneManager.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return SceneManager.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the routine to its first yield at once; the player loop goes on with it.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			SceneManager.Resume(new SceneManager.Routine { owner = this, body = routine });
		}

		/// <summary>Calls the method by name after time seconds, then every repeatRate, on scaled time.</summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			SceneManager.repeats.Add(new SceneManager.Repeat { owner = this, method = methodName, next = Time.now + time, rate = repeatRate });
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		public Vector3 forward = Vector3.forward;
		public Transform parent;

		public void LookAt(Transform target)
		{
			Vector3 direction = target.position - position;
			if (direction.magnitude > 0) forward = direction.normalized;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		/// <summary>Global: it survives scene loads.</summary>
		public static float timeScale = 1;
		/// <summary>The frame's time multiplied by timeScale.</summary>
		public static float deltaTime;
		/// <summary>Scaled time since the start, kept in double so that frames add up exactly enough.</summary>
		internal static double now;
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// The loaded scene and the engine's player loop. A load asked for during a frame happens when
	/// the frame ends: the old scene's objects, coroutines and repeats go, and build makes the new one.
	/// </summary>
	public static class SceneManager
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>The build order: scene names by index.</summary>
		public static string[] scenes = new string[0];
		/// <summary>Makes the named scene's objects, as the engine's scene files would.</summary>
		public static Action<string> build;
		public static int loadedLevel = -1;

		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double until; public int frame; }
		internal class Repeat { public MonoBehaviour owner; public string method; public double next; public float rate; }
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Repeat> repeats = new List<Repeat>();
		static string pending;
		static int frame;
		const double Early = 1e-6;

		public static void LoadScene(string name) { pending = name; }

		/// <summary>Runs one frame of the given seconds; true when a scene was loaded at its end.</summary>
		public static bool Frame(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;
			List<MonoBehaviour> scripts = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts)
				if (!script.started && Running(script)) { script.started = true; Call(script, "Start"); }
			Send(scripts, "Update");
			foreach (Routine routine in routines.ToArray())
				if (routines.Contains(routine) && routine.frame < frame && routine.until <= Time.now + Early) Resume(routine);
			foreach (Repeat repeat in repeats.ToArray())
				for (; repeat.next <= Time.now + Early; repeat.next += repeat.rate) Call(repeat.owner, repeat.method);
			Send(scripts, "LateUpdate");
			Send(scripts, "OnGUI");
			Input.EndFrame();
			if (pending == null) return false;
			objects.Clear();
			routines.Clear();
			repeats.Clear();
			loadedLevel = Array.IndexOf(scenes, pending);
			string name = pending;
			pending = null;
			build(name);
			return true;
		}

		static bool Running(MonoBehaviour script) { return script.enabled && script.gameObject.activeInHierarchy; }

		static void Send(List<MonoBehaviour> scripts, string message)
		{
			foreach (MonoBehaviour script in scripts)
				if (script.started && Running(script)) Call(script, message);
		}

		/// <summary>Calls a script's message by reflection; what it throws is logged and the frame goes on.</summary>
		internal static void Call(MonoBehaviour script, string message, params object[] args)
		{
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try { method.Invoke(script, method.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Log(e.InnerException); }
		}

		public static void Log(Exception e) { Debug.Log(e.GetType().Name + ": " + e.Message); }

		internal static void Resume(Routine routine)
		{
			routines.Remove(routine);
			try { if (!routine.body.MoveNext()) return; }
			catch (Exception e) { Log(e); return; }
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.until = Time.now + (wait == null ? 0 : wait.seconds);
			routine.frame = frame;
			routines.Add(routine);
		}
	}
}
