using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays from a fresh run: nothing saved, time running, no level outcome, no finger down.
/// It loads a scene as the example builds it and gives it the example's commands.
/// </summary>
public abstract class Play
{
	protected Play()
	{
		PlayerPrefs.values.Clear();
		Time.timeScale = 1;
		GamePlayValues.isLevelFailed = GamePlayValues.isLevelCompleted = false;
		Application.platform = RuntimePlatform.Android;
		Input.touches.Clear();
		Player.quit = false;
	}

	protected static string Run(params string[] commands) { return string.Concat(commands.Select(Player.Run)); }
	protected static string Load(string scene) { return Player.Load(scene); }
	protected static GameObject Obj(string name) { return SceneManager.objects.First(o => o.name == name); }
	protected static T Get<T>(string name) { return Obj(name).GetComponent<T>(); }
	protected static bool On(string name) { return Obj(name).activeSelf; }
	protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
	protected static string Scene() { return Scenes.order[SceneManager.loadedLevel]; }

	/// <summary>Holds all four markers of the bay, then waits.</summary>
	protected static string Park(int bay, double wait = 0.1)
	{
		return Run("enter Front" + bay, "enter Back" + bay, "enter Left" + bay, "enter Right" + bay, "wait " + wait.ToString(CultureInfo.InvariantCulture));
	}

	/// <summary>Parks every bay of the level in turn, each for its script's boarding time, and a second more at the end.</summary>
	protected static void Finish(string level)
	{
		int number = int.Parse(level.Substring(5));
		double[] waits = number <= 3 ? new[] { 9, 6.0 } : number == 4 ? new[] { 5, 5, 5.0 } : number <= 8 ? new[] { 5, 5, 7.5, 5 } : new[] { 2.5, 2.5, 2.5, 7, 5 };
		for (int bay = 1; bay <= waits.Length; bay++) Park(bay, waits[bay - 1]);
	}
}
