using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

// The engine and the game keep static state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Boots the game as the start program does, on a copy of Assets whose Main.xml has the given flags.</summary>
public static class TestGame
{
	static readonly string source = FindRoot();

	// Upward from this source file: the build may put its output anywhere.
	static string FindRoot([CallerFilePath] string here = "")
	{
		for (DirectoryInfo d = new DirectoryInfo(Path.GetDirectoryName(here)); d != null; d = d.Parent)
			if (File.Exists(Path.Combine(d.FullName, "Assets", "StreamingAssets", "Main.xml")))
				return d.FullName;
		throw new DirectoryNotFoundException("Assets");
	}

	/// <summary>A fresh engine whose project root is a temporary copy of Assets with Main.xml set to the flags.</summary>
	public static string Reset(bool offline, bool ai = true, int httpPort = 8800)
	{
		// The game boots once a process: end the stage that a previous test left running, as a new stage would.
		if (StageManager.IsShow())
			StageManager.CurrentScene.Hide();
		foreach (string name in new[] { "_currentStage", "_loadingOperation" })
			typeof(StageManager).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		EngineHost.Reset();
		string root = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
		foreach (string file in Directory.GetFiles(Path.Combine(source, "Assets"), "*", SearchOption.AllDirectories))
		{
			string to = Path.Combine(root, Path.GetRelativePath(source, file));
			Directory.CreateDirectory(Path.GetDirectoryName(to));
			File.Copy(file, to);
		}
		File.WriteAllText(Path.Combine(root, "Assets", "StreamingAssets", "Main.xml"),
			"<root><content isDebug=\"1\" isOffline=\"" + (offline ? 1 : 0) + "\" isOpenAI=\"" + (ai ? 1 : 0)
			+ "\" ip=\"127.0.0.1\" port=\"" + httpPort + "\"/></root>");
		EngineHost.ProjectRoot = root;
		EngineHost.PlayerPrefsPath = Path.Combine(root, "PlayerPrefs.txt");
		return root;
	}

	/// <summary>Resets, then loads the boot scene of the start program.</summary>
	public static void Boot(bool offline, bool ai = true, int httpPort = 8800)
	{
		Reset(offline, ai, httpPort);
		Program.Boot();
	}

	/// <summary>Boots online against the test server and runs until the main menu is up and the loading screen gone.</summary>
	public static void BootOnlineToMenu()
	{
		Boot(offline: false, ai: false, httpPort: TestServer.HttpPort);
		// The main scene is entered by the full loading bar and again by the team login (its Login listener then gone).
		RunUntil(() => Program.Find("GameMainScene/LoginBG/LoginBtn") != null && Program.Find("LoadingRoot") == null
			&& TeamSocketManager.Instance.IsConnected && !TeamSocketManager.Instance.HasEventListener(((int)usercmd.TeamCmd.Login).ToString()),
			20, "main menu", 3);
		// The loading screen is hidden twice (0.5 s and 1 s after the load): a click on login between the two has the
		// second hide stop the battle's loading screen, and the battle never starts.
		Run(1);
	}

	/// <summary>Runs frames of the start program's step for the given seconds of game time.</summary>
	public static void Run(float seconds)
	{
		for (float t = 0; t < seconds; t += Program.Step)
			Program.Frame();
	}

	/// <summary>Frames with pauses, long enough for a server answer or push to arrive if one was sent.</summary>
	public static void Settle()
	{
		for (int i = 0; i < 30; i++)
		{
			System.Threading.Thread.Sleep(5);
			Program.Frame();
		}
	}

	/// <summary>Runs frames until the condition holds; fails after maxSeconds of game time. With sockets,
	/// sleepMs lets the I/O threads answer between frames.</summary>
	public static void RunUntil(Func<bool> condition, float maxSeconds, string what, int sleepMs = 0)
	{
		for (float t = 0; !condition(); t += Program.Step)
		{
			Assert.True(t < maxSeconds, "timed out waiting for " + what);
			if (sleepMs > 0)
				System.Threading.Thread.Sleep(sleepMs);
			Program.Frame();
		}
	}
}
