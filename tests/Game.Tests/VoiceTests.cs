using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Voice chat: the talk turns against the activity stand-in and the stand-in server, and the P2P messages on loopback.</summary>
public class VoiceTests
{
	const string Mic = "UI_ROOT/UI/BattleMainUI(Clone)/MicPhoneUI";

	static int Calls(string call)
	{
		lock (EngineHost.AndroidCalls)
			return EngineHost.AndroidCalls.Count(c => c == call);
	}

	// Runs frames, letting the sockets answer, until the activity has been told the call n times; the game time then.
	static float Until(string call, int n = 1, float max = 10)
	{
		TestGame.RunUntil(() => Calls(call) >= n, max, n + " x " + call, 2);
		return Time.time;
	}

	[Fact]
	public void OnlineTalkTurnsDriveTheActivity()
	{
		TestGame.BootOnlineToMenu();
		Program.RunLine("click GameMainScene/LoginBG/LoginBtn");

		// The single-mode battle comes first and matches into the online one: no mic button there.
		TestGame.RunUntil(() => Global.IsSingleMode && Program.Find("UI_ROOT/UI/UIPlayerJoinState(Clone)") != null, 30, "single-mode battle", 2);
		Assert.Null(Program.Find(Mic));

		// Online: the button shows; VoiceInfo hands the address with the player id, then the room, to the activity.
		TestGame.RunUntil(() => Program.Find(Mic + "/Image") != null, 30, "online battle with the mic button", 2);
		Assert.False(Global.IsSingleMode);
		// (A heartbeat may register a room left from an earlier game in this process before VoiceInfo comes.)
		string setIp = "SetUDPIP(" + LoginManager.GameServerInfo.Address + "|" + LoginManager.playerId + ")";
		Until(setIp);
		Func<List<string>> calls = () => { lock (EngineHost.AndroidCalls) return EngineHost.AndroidCalls.ToList(); };
		TestGame.RunUntil(() => calls().LastIndexOf("RegisterMic(1|1|1)") > calls().IndexOf(setIp), 10, "the room after the address", 2);

		// The room is registered again every 30 s.
		float beat = Until("RegisterMic(1|1|1)", Calls("RegisterMic(1|1|1)") + 1, 31);
		Assert.InRange(Until("RegisterMic(1|1|1)", Calls("RegisterMic(1|1|1)") + 1, 31) - beat, 30f, 30.1f);

		// Another player speaks (operator console): playback starts once, the button greys out and takes no click,
		// and a request the server gets meanwhile is refused and changes nothing.
		Stopwatch turn = Stopwatch.StartNew();
		Server.Program.Command("speak 99 Bob 2");
		float heard = Until("NoticeStartSpeak()");
		Image button = Program.Find(Mic + "/Image").GetComponent<Image>();
		TestGame.Run(0.1f);
		Assert.Equal(Color.grey, button.color);
		int before = EngineHost.AndroidCalls.Count;
		List<uint> codes = new List<uint>();
		Action<BaseEvent> reply = e => codes.Add(((SocketEvent)e).GetData<usercmd.RetToSpeak>().RetCode);
		SocketManager.AddCmdListener(usercmd.MsgType.ToSpeak, reply);
		bool granted = false;
		Program.RunLine("click " + Mic + "/Image");
		MicPhoneManager.Instance.ToSpeak(sec => granted = true);
		TestGame.RunUntil(() => codes.Count > 0, 1, "the refusal", 2);
		TestGame.Run(0.3f);
		SocketManager.RemoveCmdListener(usercmd.MsgType.ToSpeak, reply);
		Assert.Equal(new uint[] { 1 }, codes);
		Assert.False(granted);
		Assert.Equal(before, EngineHost.AndroidCalls.Count);
		Assert.Equal(Color.grey, button.color);

		// Until that turn ends: then playback stops and the button comes back.
		Assert.InRange(Until("NoticeStopSpeak()") - heard, 2f, 2.1f);
		Assert.Equal(1, Calls("NoticeStartSpeak()"));
		TestGame.Run(0.1f);
		Assert.NotEqual(Color.grey, button.color);

		// Own turn (once the server's clock, which runs in real time, has ended the other one): the grant stops
		// playback, the seconds count down on the button, the recorder starts after 0.5 s and stops when the 5 s
		// are up; the activity is not told to play one's own turn.
		System.Threading.Thread.Sleep((int)Math.Max(0, 2100 - turn.ElapsedMilliseconds));
		Program.RunLine("click " + Mic + "/Image");
		float start = Until("StopLive()");
		Assert.Null(Program.Find(Mic + "/Image"));
		Text count = Program.Find(Mic + "/timeTxt").GetComponent<Text>();
		int shown = int.Parse(count.text);
		Assert.InRange(shown, 1, 5);
		Assert.InRange(Until("StartMicRecoder()") - start, 0.5f, 0.6f);
		TestGame.Run(1);
		Assert.Equal((shown - 1).ToString(), count.text);
		Assert.InRange(Until("StopMicRecoder()", 2) - start, 4.95f, 5.1f);
		Assert.NotNull(Program.Find(Mic + "/Image"));
		Assert.Equal(1, Calls("NoticeStartSpeak()"));
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void P2PMessageReachesHandleOnLoopback()
	{
		TestGame.Reset(offline: true);
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			// The README's example.
			Global.IsDebug = true;                             // Handle logs what arrives only in debug
			MicPhoneCenterPlugins.isUsePluginsAudio = false;   // the C# UDP path instead of the Android activity
			P2PWorkUpdate work = new GameObject("P2P").AddComponent<P2PWorkUpdate>();
			work.Init();                                       // P2PManager listens on UDP 7410 (or the next free port)
			P2PWriteStream stream = new P2PWriteStream();
			stream.WriteProtocal((byte)P2PWorkManager.Protocal.show_mic_voice);
			stream.WriteFloat(0.5f);
			P2PMessageManager.Instance.SendMessageToAllDevice(stream);   // broadcast to ports 7410-7412 (this host too)
			// Frames run: P2PWorkUpdate.Update -> P2PManager.Update -> Handle logs the protocol byte.
			TestGame.RunUntil(() => log.ToString().Contains("收到语音协议：5"), 10, "the datagram", 10);

			// A second Init closes the listening socket under its pending receive; the new one receives.
			int from = log.ToString().Length;
			work.Init();
			P2PMessageManager.Instance.SendMessageToAllDevice(stream);
			TestGame.RunUntil(() => log.ToString().Substring(from).Contains("收到语音协议：5"), 10, "the datagram after a new Init", 10);
		}
		finally
		{
			Console.SetOut(console);
			MicPhoneCenterPlugins.isUsePluginsAudio = true;
		}
		Assert.Empty(EngineHost.Exceptions);
	}
}
