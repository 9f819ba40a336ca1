using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, on a fresh preferences file, and drives it with the example's commands.
public abstract class Play
{
	protected static readonly string prefs = Path.Combine(Path.GetTempPath(), "jetski-test-prefs.txt");
	protected readonly StringWriter output = new StringWriter();

	protected Play()
	{
		System.Console.SetOut(output);
		UnityEngine.Random.InitState(7);
		PlayerPrefs.path = prefs;
		PlayerPrefs.DeleteAll();
		Input.keys.Clear();
		Input.acceleration = Vector3.zero;
		Engine.Begin(Scenes.Build);
		Do("wait 40");
	}

	protected static void Do(params string[] commands)
	{
		foreach (var command in commands) Assert.True(Host.Command(command.Split(' ')), command);
	}

	protected static Player player { get { return Player.Instance; } }
	protected static Main.MainStates screen { get { return Main.Instance.mainstate; } }

	protected static void StartRun() { Do("tap GUI_MainMenu_Start", "wait 1"); }

	// Out at the limit, clear of the lanes at x = -3, 0 and 3.
	protected static void SteerClear() { Do("tilt 1 10"); }

	protected static List<T> Pool<T>(string name)
	{
		return (List<T>)typeof(LevelManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(LevelManager.Instance);
	}

	// Sends a pooled enemy at the player from dz ahead.
	protected static Enemy Ram(float dz, float speed)
	{
		Enemy enemy = Pool<Enemy>("enemies").First(e => !e.isActive);
		enemy.Activate(player.transform.position + new Vector3(0, 0, dz), speed);
		return enemy;
	}

	// Every third call places a pickup, here at dz ahead of the player.
	protected static void Place(int pickups, float dz)
	{
		for (int i = 0; i < 3 * pickups; i++) LevelManager.Instance.CallAddOn(new Vector3(player.transform.position.x, 0, player.transform.position.z + dz));
	}

	protected int Count(string text) { return output.ToString().Split('\n').Count(line => line.Contains(text)); }
}
