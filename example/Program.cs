// The Unity host's part: builds the scenes, runs the frames at 60 a second of game time, turns typed commands
// into touches, keys and tilt, and prints what the screen shows after each command.
using System;
using System.Globalization;
using UnityEngine;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
UnityEngine.Random.InitState(1);
PlayerPrefs.path = "PlayerPrefs.txt";
Engine.Begin(Scenes.Build);
string line;
while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (!Host.Command(words)) Console.WriteLine("usage: tap NAME | left N | right N | tilt X N | wait N | quit");
	else Console.WriteLine(Host.Screen());
}

public static class Host
{
	// Runs one typed command; false when it is not one.
	public static bool Command(string[] words)
	{
		int frames;
		if (words.Length == 2 && words[0] == "tap") return Tap(words[1]);
		if (words.Length == 2 && words[0] == "wait" && int.TryParse(words[1], out frames)) Run(frames);
		else if (words.Length == 2 && words[0] == "left" && int.TryParse(words[1], out frames)) Hold(KeyCode.LeftArrow, frames);
		else if (words.Length == 2 && words[0] == "right" && int.TryParse(words[1], out frames)) Hold(KeyCode.RightArrow, frames);
		else if (words.Length == 3 && words[0] == "tilt" && float.TryParse(words[1], out float x) && int.TryParse(words[2], out frames))
		{
			Input.acceleration = new Vector3(x, 0, 0);
			Run(frames);
			Input.acceleration = Vector3.zero;
		}
		else return false;
		return true;
	}

	// Touches the centre of GUIManager_Main's button for one frame.
	static bool Tap(string name)
	{
		object button = GUIManager_Main.Instance ? typeof(GUIManager_Main).GetField(name)?.GetValue(GUIManager_Main.Instance) : null;
		Rect? rect = button is GUITexture texture ? texture.pixelInset : button as Rect?;
		if (rect == null) return false;
		Input.mousePosition = new Vector3(rect.Value.center.x, rect.Value.center.y, 0);
		Input.mouseButtonDown = true;
		Engine.Frame();
		Input.mouseButtonDown = false;
		return true;
	}

	static void Hold(KeyCode key, int frames)
	{
		Input.keys.Add(key);
		Run(frames);
		Input.keys.Remove(key);
	}

	static void Run(int frames)
	{
		for (int i = 0; i < frames; i++) Engine.Frame();
	}

	public static string Screen()
	{
		if (!Main.Instance) return "main=SPLASH";
		string music = SoundManager.Instance.Menu.isPlaying ? "menu" : SoundManager.Instance.Level.isPlaying ? "level" : "none";
		return "main=" + Main.Instance.mainstate + " level=" + LevelManager.Instance.levelstate + " coins=" + Player.Instance.Coins
			+ " ammo=" + Player.Instance.Ammo + " x=" + Player.Instance.transform.position.x.ToString("0.00")
			+ " music=" + music + " best=" + string.Join(",", Preferences.Instance.score);
	}
}
