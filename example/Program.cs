// The start: Unity's part on the stand-in. Loads the menu, then each typed line is a tap (a button
// handler's name), Escape (the back key), a scene's build index, Class.Field=value (what the game's parts
// outside this project would set: a hit, a kill, the speed button) or nothing (time passes). After each
// line, one second of frames, then the scene and its active objects.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register ();
UnityHost.Load (0);
// Starts empty so the menu runs a second before the first line is read; end of input, a null line,
// ends the loop.
for (string line = string.Empty; line != null; line = Console.ReadLine ())
{
	line = line.Trim ();
	string[] sides = line.Split ('=');
	if (line == "Escape")
	{
		UnityHost.Press (KeyCode.Escape);
	}
	else if (int.TryParse (line, out int scene))
	{
		UnityHost.Load (scene);
	}
	else if (sides.Length == 2)
	{
		string[] names = sides[0].Split ('.');
		var field = typeof(Score).Assembly.GetType (names[0])?.GetField (names[names.Length - 1]);
		// Invariant culture, so 0.5 parses the same on every locale. The field is set with no
		// instance, so only static fields take a value.
		field?.SetValue (null, Convert.ChangeType (sides[1], field.FieldType, CultureInfo.InvariantCulture));
		Console.WriteLine (field == null ? "no field " + sides[0] : sides[0] + " = " + sides[1]);
	}
	else if (line != string.Empty && !UnityHost.Tap (line))
	{
		Console.WriteLine ("no button " + line);
	}
	UnityHost.Frames (30);
	if (UnityHost.Quitted)
	{
		break;
	}
	Console.WriteLine ("scene " + Application.loadedLevel);
	foreach (var o in UnityHost.Objects.Where (o => o.activeSelf))
	{
		var text = o.GetComponent<Text> ();
		Console.WriteLine ("  " + o.name + (text == null ? string.Empty : ": " + text.text));
	}
}
if (!UnityHost.Quitted)
{
	Application.Quit ();
}
Console.WriteLine ("quit");
