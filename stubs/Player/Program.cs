// The start program: it does the host's part. It builds the boot scene (Scenes), runs frames in real time (about 30 a
// second) until `quit` or the end of input, and between frames runs the lines typed on standard input.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	/// <summary>Seconds per frame.</summary>
	public const float Step = 1f / 30;

	/// <summary>When set (Main sets it), each frame waits for its time on the clock; tests leave it off.</summary>
	public static bool RealTime;

	static readonly Stopwatch clock = new Stopwatch();
	static long frames;

	public static void Main()
	{
		ConcurrentQueue<string> typed = new ConcurrentQueue<string>();
		Thread reader = new Thread(() =>
		{
			string line;
			while ((line = Console.In.ReadLine()) != null)
				typed.Enqueue(line);
			typed.Enqueue("quit");
		});
		reader.IsBackground = true;
		reader.Start();
		RealTime = true;
		Boot();
		while (true)
		{
			while (typed.TryDequeue(out string line))
			{
				try
				{
					if (!RunLine(line))
						return;
				}
				catch (Exception e)
				{
					Console.WriteLine(line + ": " + e.Message);
				}
			}
			Frame();
		}
	}

	/// <summary>Registers the scenes and prefabs and loads the boot scene (after EngineHost.Reset in tests).</summary>
	public static void Boot()
	{
		Scenes.Register();
		SceneManager.LoadScene(Scenes.Boot);
	}

	/// <summary>Runs one frame of Step seconds (in real time: when its time has come).</summary>
	public static void Frame()
	{
		if (RealTime)
		{
			clock.Start();
			long ahead = (long)(++frames * Step * 1000) - clock.ElapsedMilliseconds;
			if (ahead > 0)
				Thread.Sleep((int)ahead);
			else if (ahead < -1000)
				frames = (long)(clock.ElapsedMilliseconds / 1000f / Step);
		}
		EngineHost.Frame(Step);
	}

	/// <summary>Runs one typed line (see README); false for `quit`.</summary>
	public static bool RunLine(string line)
	{
		string[] w = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string path = w.Length > 1 ? w[1].Trim() : null, text = "";
		switch (w.Length > 0 ? w[0] : "")
		{
			case "":
				return true;
			case "quit":
				// The engine quits by destroying every object: each script's OnDestroy runs (MainEntry closes its links).
				EngineHost.Reset();
				return false;
			case "wait":
				for (int n = (int)Math.Round(Number(path) / Step); n > 0; n--)
					Frame();
				return true;
			case "dump":
				Console.Write(Dump(path));
				return true;
			case "robots":
				RobotManager.Instance.StartRobot();
				return true;
			case "click":
				break;
			case "type":
				string[] p = (path ?? "").Split(' ', 2);
				path = p[0];
				text = p.Length > 1 ? p[1] : "";
				break;
			case "down":
			case "up":
			case "tap":
				// A path may hold spaces ("New Game Object"); X Y are the last two words.
				string[] xy = (path ?? "").Split(' ');
				if (xy.Length > 2 && float.TryParse(xy[^2], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
					&& float.TryParse(xy[^1], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
				{
					EngineHost.SetPointer(x, y);
					path = string.Join(" ", xy[..^2]);
				}
				break;
			default:
				Console.WriteLine("unknown: " + line);
				return true;
		}
		GameObject go = string.IsNullOrEmpty(path) ? null : Find(path);
		if (go == null)
		{
			Console.WriteLine("not found: " + path);
			return true;
		}
		if (w[0] == "type")
		{
			InputField field = Own<InputField>(go);
			if (field == null)
				Console.WriteLine("no InputField at " + path);
			else
				field.text = text;
			return true;
		}
		if (w[0] != "up")
			EngineHost.PointerDown(go);
		if (w[0] != "down")
			EngineHost.PointerUp(go);
		if (w[0] == "click" || w[0] == "tap")
			EngineHost.Click(go);
		return true;
	}

	/// <summary>The active object at a "/" path from a root, as GameObject.Find resolves it.</summary>
	public static GameObject Find(string path)
	{
		return GameObject.Find(path);
	}

	/// <summary>The active hierarchy under path (all roots when null): names, local positions, texts of Text and InputField.</summary>
	public static string Dump(string path = null)
	{
		StringBuilder text = new StringBuilder();
		if (path != null)
		{
			GameObject go = Find(path);
			if (go == null)
				return "not found: " + path + "\n";
			Dump(go.transform, 0, text);
		}
		else
		{
			foreach (GameObject root in EngineHost.Roots())
				if (root.activeSelf)
					Dump(root.transform, 0, text);
		}
		return text.ToString();
	}

	static void Dump(Transform t, int depth, StringBuilder text)
	{
		Vector3 p = t.localPosition;
		text.Append(' ', depth * 2).Append(t.name).Append(string.Format(CultureInfo.InvariantCulture, " ({0:0.#},{1:0.#})", p.x, p.y));
		Text label = Own<Text>(t.gameObject);
		if (label != null)
			text.Append(" \"").Append(label.text.Replace("\n", "\\n")).Append('"');
		InputField field = Own<InputField>(t.gameObject);
		if (field != null)
			text.Append(" [").Append(field.text.Replace("\n", "\\n")).Append(']');
		text.Append('\n');
		for (int i = 0; i < t.childCount; i++)
			if (t.GetChild(i).gameObject.activeSelf)
				Dump(t.GetChild(i), depth + 1, text);
	}

	/// <summary>A component of go itself, without the blank one a placeholder's GetComponent would add.</summary>
	static T Own<T>(GameObject go) where T : Component
	{
		return go.GetComponentsInChildren<T>().FirstOrDefault(c => c.gameObject == go);
	}

	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}
}
