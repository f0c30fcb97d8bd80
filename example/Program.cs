// The start: builds the scene named first (Menu when left out) at the screen size named second
// (1024x768), then runs the commands typed on standard input, one a line (see README.md).
using System;
using UnityEngine;

// The size is split on 'x', so "800x600" gives width 800 and height 600; this runs before the
// loop's try, so a size without an 'x' or with a non-number throws here.
string[] size = (args.Length > 1 ? args[1] : "1024x768").Split('x');
Screen.width = int.Parse(size[0]);
Screen.height = int.Parse(size[1]);
// Counts the entries of Host.happened already printed, so each Report prints only what is new.
int told = 0;
// The load is reported before any command is read, so the "level loaded" line comes out first.
Scenes.Load(args.Length > 0 ? args[0] : "Menu");
Report();
string line;
while ((line = Console.ReadLine()) != null)
{
	string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	// A missing argument (IndexOutOfRangeException), a bad number (FormatException) or an unknown
	// key name from Enum.Parse (ArgumentException) prints "can't read" and the loop goes on to the
	// next line.
	try
	{
		switch (word.Length > 0 ? word[0] : "")
		{
			case "frames":
				// "frames 3" runs three frames and reports after each, so every event is tagged
				// with the frame it happened in.
				for (int i = int.Parse(word[1]); i > 0; i--)
				{
					Host.Frame();
					Report();
				}
				break;
			case "click": Host.Click(float.Parse(word[1]), float.Parse(word[2])); break;
			case "touch": Host.Touch(); break;
			case "key": Host.Key(Enum.Parse<KeyCode>(word[1])); break;
			// This matches only while a Tree object exists, as it does in GamePlay; elsewhere
			// "hit" falls through to default.
			case "hit" when Host.Find("Tree") != null:
				Host.Trigger(Host.Find("Player"), Host.Find("Tree"));
				Report();
				break;
			case "pref":
				// "pref cash 500" stores an int; a value that is not a whole number, such as "pref
				// access_ ab", is stored as a string.
				if (int.TryParse(word[2], out int number)) PlayerPrefs.SetInt(word[1], number);
				else PlayerPrefs.SetString(word[1], word[2]);
				break;
			case "show": Show(); break;
			case "": break;
			default: Console.WriteLine($"not a command here: {line}"); break;
		}
	}
	catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
	{
		Console.WriteLine($"can't read: {line}");
	}
}

void Report()
{
	for (; told < Host.happened.Count; told++) Console.WriteLine($"[frame {Host.frameCount}] {Host.happened[told]}");
}

void Show()
{
	// Host.drawn holds only the last frame's drawing; escaping the newlines keeps multi-line
	// labels on one output line.
	foreach (string drawing in Host.drawn) Console.WriteLine("  drew " + drawing.Replace("\n", "\\n"));
	foreach (var thing in Host.objects)
	{
		var texture = thing.GetComponent<GUITexture>();
		Console.WriteLine($"  {thing.name}: {(thing.activeSelf ? "active" : "off")} at {thing.transform.position}" + (texture != null ? $", alpha {texture.color.a:0.00}" : ""));
	}
	Console.WriteLine($"  Menu_Animation.menuGUI {Menu_Animation.menuGUI}, PlayerDeath.deadplayer {PlayerDeath.deadplayer}, " +
		$"SceneFadeInOut.endStarting {SceneFadeInOut.endStarting}, ScreenFade_New.New_endStarting {ScreenFade_New.New_endStarting}");
	Console.WriteLine($"  GUI_Controller: gameplayLevel {GUI_Controller.gameplayLevel}, saveMeReloaded {GUI_Controller.saveMeReloaded}, " +
		$"missionfailed {GUI_Controller.missionfailed}, savePlayerDeath {GUI_Controller.savePlayerDeath}, " +
		$"treeCollision {GUI_Controller.treeCollision}, safeCollision {GUI_Controller.safeCollision}");
	Console.WriteLine($"  Game_Controller.loadScene {Game_Controller.loadScene}, camAnimation.collisionanimation {camAnimation.collisionanimation}");
}
