// The console host: plays the part Unity's player has on the phone. It builds the scenes (Scenes),
// loads the first one and feeds the game the commands read from standard input.
//
//   dotnet run --project host [-- SCENE] [--desktop]
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static int Main (string[] args)
	{
		string scene = "mymenu";
		bool desktop = false;
		foreach (string arg in args)
		{
			if (arg == "--desktop")
				desktop = true;
			else if (arg != "--")
				scene = arg;
		}

		Commands.Start(scene, desktop);
		string line;
		while (!Application.HasQuit && (line = Console.In.ReadLine()) != null)
			Commands.Run(line, Console.Out);
		return 0;
	}
}

/// <summary>
/// The host's commands. Each line is echoed as "> line"; every command but show and
/// objects ends by running one frame (wait runs its frames instead), and a frame that loads a scene
/// is followed by the new scene's first frame.
/// </summary>
public static class Commands
{
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	/// <summary>
	/// Empties the world, registers the scenes, loads SCENE and runs its first frame, as the host
	/// does when it starts. desktop: a desktop build (Application.isMobilePlatform false).
	/// </summary>
	public static void Start (string scene = "mymenu", bool desktop = false, TextWriter output = null)
	{
		TextWriter console = Console.Out;
		if (output != null)
			Console.SetOut(output);
		try
		{
			Engine.Reset();
			Application.isMobilePlatform = !desktop;
			Scenes.RegisterAll();
			Engine.LoadScene(scene);
			Step();
		}
		finally
		{
			Console.SetOut(console);
		}
	}

	/// <summary>
	/// Runs one command line. What the game prints meanwhile (sounds, logs, the exceptions the
	/// engine catches) goes to output too. An unknown command or a bad argument prints a line
	/// starting with "? "; an exception out of a pressed handler prints "! " and the exception.
	/// </summary>
	public static void Run (string line, TextWriter output)
	{
		TextWriter console = Console.Out;
		if (output != console)
			Console.SetOut(output);
		try
		{
			Execute(line, output);
		}
		finally
		{
			Console.SetOut(console);
		}
	}

	static void Execute (string line, TextWriter output)
	{
		line = line.Trim();
		if (line.Length == 0 || line.StartsWith("#"))
			return;
		output.WriteLine("> " + line);

		int space = line.IndexOf(' ');
		string cmd = space < 0 ? line : line.Substring(0, space);
		string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
		string[] a = rest.Length == 0 ? new string[0] : rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

		try
		{
			switch (cmd)
			{
			case "wait":
				int frames = Math.Max(1, (int)Math.Round(Num(a, 0) / 0.02f));
				for (int i = 1; i < frames && !Application.HasQuit; i++)
					Engine.Frame();
				if (Application.HasQuit)
					return;
				break;
			case "show":
				Show(output);
				return;
			case "objects":
				Objects(a.Length > 0 ? a[0] : null, output);
				return;
			case "press":
				if (!Press(rest, output))
					return;
				break;
			case "click":
				GUI.Click(rest);
				break;
			case "slider":
				if (!SetSlider(a, output))
					return;
				break;
			case "keydown":
			case "keyup":
				if (a.Length < 1)
					throw new FormatException("usage: " + cmd + " NAME");
				Input.SetKey(a[0], cmd == "keydown");
				break;
			case "axis":
				if (a.Length < 2)
					throw new FormatException("usage: axis NAME VALUE");
				Input.SetAxis(a[0], Num(a, 1));
				break;
			case "touch":
				Input.SetTouch(Num(a, 0), Num(a, 1));
				break;
			case "untouch":
				Input.ClearTouch();
				break;
			case "tilt":
				Input.acceleration = new Vector3(Num(a, 0), Num(a, 1), Num(a, 2));
				break;
			default:
				output.WriteLine("? unknown command: " + cmd);
				return;
			}
			Step();
		}
		catch (FormatException e)
		{
			output.WriteLine("? " + e.Message);
		}
		catch (Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			output.WriteLine("! " + e);
		}
	}

	/// <summary>
	/// Runs a frame; when it loads a scene, runs the new scene's first frame too, as the phone draws
	/// a new screen before a finger can reach it.
	/// </summary>
	static void Step ()
	{
		if (Engine.Frame())
			Engine.Frame();
	}

	static float Num (string[] a, int i)
	{
		float v;
		if (i >= a.Length || !float.TryParse(a[i], NumberStyles.Float, Inv, out v))
			throw new FormatException("number expected" + (i < a.Length ? ": " + a[i] : ""));
		return v;
	}

	/// <summary>
	/// press Type.Method: calls the public method on the scene's first active component of that type.
	/// </summary>
	static bool Press (string target, TextWriter output)
	{
		int dot = target.LastIndexOf('.');
		if (dot <= 0)
			throw new FormatException("usage: press Type.Method");
		string type = target.Substring(0, dot), method = target.Substring(dot + 1);
		Component c = Engine.FindComponent(type);
		if (c == null)
		{
			output.WriteLine("? no active " + type);
			return false;
		}
		MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance, null, Type.EmptyTypes, null);
		if (m == null)
		{
			output.WriteLine("? " + type + " has no public method " + method + "()");
			return false;
		}
		m.Invoke(c, null);
		return true;
	}

	static bool SetSlider (string[] a, TextWriter output)
	{
		if (a.Length < 2)
			throw new FormatException("usage: slider OBJECT VALUE");
		float value = Num(a, 1);
		GameObject go = FindObject(a[0]);
		Slider slider = go ? go.GetComponent<Slider>() : null;
		if (slider == null)
		{
			output.WriteLine("? no slider on " + a[0]);
			return false;
		}
		slider.value = value;
		return true;
	}

	/// <summary>
	/// The scene object with that name, an active one first.
	/// </summary>
	public static GameObject FindObject (string name)
	{
		GameObject inactive = null;
		foreach (GameObject go in Engine.SceneObjects())
		{
			if (go.name != name)
				continue;
			if (go.activeInHierarchy)
				return go;
			if (inactive == null)
				inactive = go;
		}
		return inactive;
	}

	/// <summary>
	/// What the last GUI pass drew, then every active UI Text and Image.
	/// </summary>
	static void Show (TextWriter output)
	{
		foreach (string drawn in GUI.Drawn)
			output.WriteLine("  " + drawn.Replace("\n", "\\n"));
		foreach (GameObject go in Engine.SceneObjects())
		{
			if (!go.activeInHierarchy)
				continue;
			Text text = go.GetComponent<Text>();
			if (text != null)
				output.WriteLine("  Text " + go.name + ": " + (text.text ?? "").Replace("\n", "\\n"));
			Image image = go.GetComponent<Image>();
			if (image != null)
				output.WriteLine("  Image " + go.name + ": " + (image.sprite ? image.sprite.name : "(none)"));
		}
	}

	static string Coord (float v)
	{
		double r = Math.Round(v, 1);
		return (r == 0 ? 0 : r).ToString("0.#", Inv);
	}

	static void Objects (string tag, TextWriter output)
	{
		foreach (GameObject go in Engine.SceneObjects())
		{
			if (!go.activeInHierarchy || (tag != null && go.tag != tag))
				continue;
			Vector3 p = go.transform.position;
			output.WriteLine(string.Format(Inv, "  {0} [{1}] ({2}, {3}, {4})", go.name, go.tag, Coord(p.x), Coord(p.y), Coord(p.z)));
		}
	}
}
