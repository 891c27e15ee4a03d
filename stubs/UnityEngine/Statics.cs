// Part of the stand-in of the Unity engine: Time, Screen, SystemInfo, Application, Debug, Input, PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float time { get; internal set; }

		public static float timeScale { get; set; } = 1f;
	}

	/// <summary>The game's design size, so pointer and UI units agree.</summary>
	public static class Screen
	{
		public static int width { get { return 720; } }

		public static int height { get { return 1280; } }
	}

	public static class SystemInfo
	{
		/// <summary>
		/// A fixed string here; Unity reports the model of the device.
		/// </summary>
		public static string deviceModel { get { return "Stand-in"; } }
		public static string deviceName { get { return Environment.MachineName; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		public static int processorCount { get { return Environment.ProcessorCount; } }
		public static string processorType { get { return System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture.ToString(); } }
		public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20); } }
	}

	public static class Application
	{
		public static string streamingAssetsPath { get { return Path.Combine(EngineHost.ProjectRoot, "Assets", "StreamingAssets"); } }
	}

	public enum SystemLanguage
	{
		Chinese,
		English,
		ChineseTraditional,
	}

	/// <summary>Prints to the console (thread-safe).</summary>
	public static class Debug
	{
		static readonly object gate = new object();

		public static void Log(object message)
		{
			lock (gate)
				Console.WriteLine(message == null ? "Null" : message.ToString());
		}

		public static void LogError(object message)
		{
			// Unity logs this as an error entry; this stub prints the message to the console with
			// an added prefix.
			Log("ERROR: " + message);
		}
	}

	public static class Input
	{
		/// <summary>Set with EngineHost.SetPointer (screen units, origin bottom-left).</summary>
		public static Vector3 mousePosition { get; internal set; }
	}

	/// <summary>A string store kept in EngineHost.PlayerPrefsPath (one escaped "key=value" a line).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> store;

		internal static void Forget() { store = null; }

		static Dictionary<string, string> Store
		{
			get
			{
				if (store == null)
				{
					store = new Dictionary<string, string>();
					if (File.Exists(EngineHost.PlayerPrefsPath))
					{
						foreach (string line in File.ReadAllLines(EngineHost.PlayerPrefsPath))
						{
							int i = line.IndexOf('=');
							if (i > 0)
								store[Uri.UnescapeDataString(line.Substring(0, i))] = Uri.UnescapeDataString(line.Substring(i + 1));
						}
					}
				}
				return store;
			}
		}

		public static bool HasKey(string key) { return Store.ContainsKey(key); }

		/// <summary>"" for a missing key.</summary>
		public static string GetString(string key) { return Store.TryGetValue(key, out string v) ? v : ""; }

		public static void SetString(string key, string value)
		{
			Store[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in store)
				lines.Add(Uri.EscapeDataString(kv.Key) + "=" + Uri.EscapeDataString(kv.Value ?? ""));
			// Rewrites the whole file on each SetString, where Unity holds changes until
			// PlayerPrefs.Save or quit.
			File.WriteAllLines(EngineHost.PlayerPrefsPath, lines);
		}
	}
}
