/*
 * Runs the game's scripts from the console. Command-line options set the screen size, platform and
 * graph type, then the chosen scene is loaded and each input line is run as one command. Commands
 * set input state through Engine and step frames, or print objects, prefs and pixels. An exception
 * is printed after a '?' and reading goes on until 'quit' or the end of input.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using UnityEngine;

// The start: does Unity's part for the game's scripts. It builds the named scene, steps frames of a
// fixed length, follows Application.LoadLevel and takes typed commands, one a line.
public static class Program
{
	public static void Main(string[] args)
	{
		string scene = "LoadingScene";
		for (int i = 0; i < args.Length; i++)
		{
			// Each option uses up the next argument, so '--size 800x600' splits into 800 and 600.
			// Any other word is taken as the scene name, so the last such word wins.
			if (args[i] == "--size") { string[] size = args[++i].Split('x'); Engine.SetScreen(int.Parse(size[0]), int.Parse(size[1])); }
			else if (args[i] == "--platform") Engine.SetPlatform(args[++i] == "iOS" ? RuntimePlatform.IPhonePlayer : args[i] == "Android" ? RuntimePlatform.Android : RuntimePlatform.WindowsPlayer);
			else if (args[i] == "--graph") Scenes.GraphType = (_GraphType)Enum.Parse(typeof(_GraphType), args[++i]);
			else scene = args[i];
		}
		Scenes.Register();
		Engine.Load(scene);
		Console.WriteLine("Scene " + Engine.LoadedScene + " (" + Screen.width + "x" + Screen.height + ", " + Application.platform + ")");

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			try
			{
				if (!Run(words)) break;
			}
			catch (Exception e) { Console.WriteLine("? " + e.Message); }
		}
	}

	/// <summary>
	/// Parsed with the invariant culture, so '0.5' means a half whatever the machine's locale.
	/// </summary>
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static bool Run(string[] words)
	{
		// Kept so that a scene change caused by the command can be reported after the switch.
		string scene = Engine.LoadedScene;
		switch (words[0])
		{
			case "frames": Engine.Step(int.Parse(words[1])); break;
			case "mouse": Engine.SetMouse(Number(words[1]), Number(words[2])); break;
			case "click":
			case "rclick":
				// The button goes down on one frame and up on the next, so scripts see the press
				// and the release in separate frames. 'click' is button 0 and 'rclick' is button
				// 1.
				int button = words[0] == "click" ? 0 : 1;
				Engine.SetMouse(Number(words[1]), Number(words[2]));
				Engine.SetMouseButton(button, true);
				Engine.Step();
				Engine.SetMouseButton(button, false);
				Engine.Step();
				break;
			case "key": Press(words[1], true); Engine.Step(); Press(words[1], false); Engine.Step(); break;
			case "hold": Press(words[1], true); break;
			case "release": Press(words[1], false); break;
			// Every word between the command and the last one makes up the axis name, so 'axis
			// Mouse X 0.5' sets 'Mouse X' to 0.5.
			case "axis": Engine.SetAxis(string.Join(" ", words, 1, words.Length - 2), Number(words[words.Length - 1])); break;
			case "touch": Engine.SetTouches(new Vector2(Number(words[1]), Number(words[2]))); break;
			case "lift": Engine.SetTouches(); break;
			case "show": Show(string.Join(" ", words, 1, words.Length - 1)); break;
			case "prefs": foreach (var pref in Engine.Prefs) Console.WriteLine(pref.Key + " = " + pref.Value); break;
			case "pixels": Pixels(string.Join(" ", words, 1, words.Length - 1)); break;
			case "quit": return false;
			default: Console.WriteLine("? commands: frames N, mouse X Y, click X Y, rclick X Y, key NAME, hold NAME, release NAME, axis NAME VALUE, touch X Y, lift, show NAME, prefs, pixels NAME, quit"); break;
		}
		if (Engine.LoadedScene != scene) Console.WriteLine("Scene " + Engine.LoadedScene);
		return true;
	}

	// a key by its KeyCode name, or Mouse0 / Mouse1 for the mouse buttons
	static void Press(string name, bool down)
	{
		// 'Mouse1' gives Substring(5) = '1', which is button 1. A name that is no KeyCode throws,
		// and Main prints the exception.
		if (name.StartsWith("Mouse")) Engine.SetMouseButton(int.Parse(name.Substring(5)), down);
		else Engine.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), name), down);
	}

	// every object of the name: its state, place, turn (Euler angles) and size, and the values of its components
	static void Show(string name)
	{
		if (Engine.FindAll(name).Count == 0) Console.WriteLine(name + ": not in the scene");
		foreach (GameObject go in Engine.FindAll(name))
		{
			Console.WriteLine(name + ": active " + go.active + ", position " + go.transform.position + ", rotation " + Euler(go.transform.rotation)
				+ ", scale " + go.transform.localScale);
			foreach (Component c in go.GetComponents<Component>())
			{
				// Skipped because its position, rotation and scale are already on the object's
				// line.
				if (c is Transform) continue;
				Console.Write("  " + c.GetType().Name + ":");
				if (c is AudioSource) Console.Write(" isPlaying=" + ((AudioSource)c).isPlaying);
				if (c is Renderer) Console.Write(" texture=" + Value(((Renderer)c).material.mainTexture));
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
					Console.Write(" " + f.Name + "=" + Value(f.GetValue(c)));
				Console.WriteLine();
			}
		}
	}

	static Vector3 Euler(Quaternion q)
	{
		double x = Math.Asin(Mathf.Clamp(2 * (q.w * q.x - q.y * q.z), -1, 1));
		double y = Math.Atan2(2 * (q.w * q.y + q.x * q.z), 1 - 2 * (q.x * q.x + q.y * q.y));
		double z = Math.Atan2(2 * (q.w * q.z + q.x * q.y), 1 - 2 * (q.x * q.x + q.z * q.z));
		// Adding 360 before the remainder maps each angle into 0 up to 360, e.g. -90 becomes 270
		// and 45 stays 45.
		return new Vector3((float)(x * Mathf.Rad2Deg + 360) % 360, (float)(y * Mathf.Rad2Deg + 360) % 360, (float)(z * Mathf.Rad2Deg + 360) % 360);
	}

	// the pixels of the object's GUITexture that are not clear
	static void Pixels(string name)
	{
		Texture2D texture = (Texture2D)Engine.Find(name).guiTexture.texture;
		Color[] pixels = texture.GetPixels();
		// Pixels are indexed row by row, so with a width of 128, index 130 prints as 2,1. Pixels
		// with zero alpha are left out.
		for (int i = 0; i < pixels.Length; i++)
			if (pixels[i].a > 0)
				Console.WriteLine("  " + i % texture.width + "," + i / texture.width + ": " + pixels[i].r + " " + pixels[i].g + " " + pixels[i].b + " " + pixels[i].a);
	}

	static string Value(object value)
	{
		// A string is IEnumerable but is printed whole. Null is not IEnumerable, so it prints as
		// 'null'.
		if (value is string || value is UnityEngine.Object || !(value is IEnumerable)) return value == null ? "null" : value.ToString();
		string text = "[";
		// text.Length > 1 holds once an item follows the '[', so an int[] {1, 2} prints as '[1,
		// 2]'.
		foreach (object item in (IEnumerable)value) text += (text.Length > 1 ? ", " : "") + Value(item);
		return text + "]";
	}
}
