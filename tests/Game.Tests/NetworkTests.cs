using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using usercmd;
using Xunit;

/// <summary>Online play and robots against the stand-in server on loopback, and the framing of TCP reads.</summary>
public class NetworkTests
{
	// Everything printed from the first test of this class on (the server's log and the game's Debug.Log).
	static readonly StringWriter log = new StringWriter();
	// Its writes lock the wrapper itself: reads take the same lock.
	static readonly TextWriter synced = TextWriter.Synchronized(log);

	static NetworkTests()
	{
		Console.SetOut(synced);
	}

	static string Log
	{
		get { lock (synced) return log.ToString(); }
	}

	[Fact]
	public void LoginChainReachesMenuAndTeamServer_WithoutServerBootStopsHalfway()
	{
		TestGame.BootOnlineToMenu();
		// The HTTP login completed the loading bar.
		Assert.Equal(1f, SceneLoadingManager.Percent);
		Assert.NotEqual(0UL, LoginManager.playerId);
		Assert.Contains("http login: account " + LoginManager.Account + ", id " + LoginManager.playerId + "\n", Log);
		Assert.Contains("http team address for " + LoginManager.Account + "\n", Log);
		Assert.Contains("team login: " + LoginManager.Account + "\n", Log);
		Assert.Empty(EngineHost.Exceptions);

		// Nothing listens on the port: the loading stays at 50 % with the failed request logged.
		TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
		closed.Start();
		int port = ((IPEndPoint)closed.LocalEndpoint).Port;
		closed.Stop();
		int from = Log.Length;
		TestGame.Boot(offline: false, ai: false, httpPort: port);
		TestGame.RunUntil(() => Log.Substring(from).Contains("Request Login fail"), 10, "the failed login logged", 3);
		TestGame.Run(3);
		Assert.Equal(0.5f, SceneLoadingManager.Percent);
		Assert.NotNull(Program.Find("LoadingRoot"));
		Assert.Equal("登录失败", Program.Find("Canvas/InfoTxt").GetComponent<UnityEngine.UI.Text>().text);
		Assert.Null(Program.Find("GameMainScene"));
		Assert.False(TeamSocketManager.Instance.IsConnected);
		Assert.Empty(EngineHost.Exceptions);
	}

	/// <summary>Presses the card and releases it with the pointer over the centre of the map cell.</summary>
	static void Place(GameObject card, Vector2 cell)
	{
		Vector3 bg = Program.Find("MAP_ROOT/Map/BgTex").transform.localPosition;
		EngineHost.PointerDown(card);
		EngineHost.SetPointer(bg.x + MapUtil.MAP_OFFSET.x + (cell.x + 0.5f) * MapUtil.GRID_SIZE,
			bg.y + MapUtil.MAP_OFFSET.y + (cell.y + 0.5f) * MapUtil.GRID_SIZE);
		EngineHost.PointerUp(card);
	}

	[Fact]
	public void OnlinePlacementAddsUnitFromServerAndWaterFollows()
	{
		TestGame.BootOnlineToMenu();
		Program.RunLine("click GameMainScene/LoginBG/LoginBtn");
		// The single-mode battle scans the map, then shows the join count (--match 1: nobody is left waiting) and matches.
		TestGame.RunUntil(() => Program.Dump("UI_ROOT/UI").Contains("\"(0/6)\""), 30, "the join banner", 3);
		TestGame.RunUntil(() => Program.Find("UI_ROOT/UI/UIBattleStart(Clone)") != null, 30, "online battle start banner", 3);
		Assert.IsType<OnlineBattleStage>(StageManager.CurrentScene);

		// The server's 18 towers (server ids 1-18), its deck as the hand.
		List<NPC> towers = Enumerable.Range(1, 18).Select(i => NPCManager.GetNPC((uint)i)).ToList();
		Assert.DoesNotContain(null, towers);
		Transform objects = Program.Find("MAP_ROOT/Map/BgTex/Objects").transform;
		Assert.Equal(18, Enumerable.Range(0, objects.childCount).Count(i => objects.GetChild(i).name == "Tower"));
		Assert.Equal(new uint[] { 100201, 200201, 300201, 100301, 200301, 300301, 100401, 200401 }, Global.ActorModel.CardCon.CardList.Select(c => c.ID));
		TestGame.RunUntil(() => Program.Find("UI_ROOT/UI/UIBattleStart(Clone)") == null, 10, "the start banner to go", 3);

		// A free cell four rows in front of my main tower (my side is shown at the bottom).
		NPC main = towers.First(n => n.Info.teamID == TeamModel.Instance.MyTeamID && (n.Definition.id == 66601 || n.Definition.id == 77701));
		Vector2 cell = main.GridPos + new Vector2(0, 4);
		List<CardInfo> hand = Global.ActorModel.CardCon.CardList;
		CardInfo used = hand[0], next = hand[4];
		int before = objects.childCount, from = Log.Length;
		Place(Program.Find("UI_ROOT/UI/BattleMainUI(Clone)/BattleCardItem(Clone)"), cell);
		// The server logs the water it had (tests run one at a time: what is logged from here on is this game's).
		Func<int> left = () =>
		{
			Match m = Regex.Match(Log.Substring(from), " places " + used.ID + " at \\d+,\\d+, water (\\d+)\n");
			return m.Success ? int.Parse(m.Groups[1].Value) - (int)used.Cost : -1;
		};
		// The server's water may have grown by one more (real-time) step before its UpdateWater arrives.
		TestGame.RunUntil(() => hand[0] != used && left() >= 0 && Global.ActorModel.WaterCon.Water - left() is 0 or 1, 10, "the hand to turn and the water to drop", 3);
		Assert.Equal(before + Math.Max(1, (int)ConfigManager.NpcConfig.GetNpcDef(used.ID).count), objects.childCount);
		Assert.Same(next, hand[0]);
		Assert.Same(used, hand[7]);

		// A card dearer than the water left: the server refuses and the game shows its notice.
		GameObject dear = Program.Find("UI_ROOT/UI/BattleMainUI(Clone)").GetComponentsInChildren<BattleCardItem>()
			.First(c => c.name != "testobj" && hand.IndexOf(c.Info) is >= 0 and < 4 && c.Info.Cost > Global.ActorModel.WaterCon.Water + 1).gameObject;
		Place(dear, cell + new Vector2(0, 1));
		TestGame.RunUntil(() => Program.Dump("UI_ROOT/UI").Contains("\"圣水不足\""), 10, "the no-water notice", 3);
		Assert.Contains(": error " + ErrorCode.NOENOUGHWATER + "\n", Log.Substring(from));

		// The server's clock raises the water a unit every 3 s and pushes it; the refused card is played once it is enough.
		CardInfo dearCard = dear.GetComponent<BattleCardItem>().Info;
		int water = Global.ActorModel.WaterCon.Water;
		TestGame.RunUntil(() => Global.ActorModel.WaterCon.Water > water, 10, "a water push", 30);
		Stopwatch clock = Stopwatch.StartNew();
		TestGame.RunUntil(() => Global.ActorModel.WaterCon.Water > water + 1, 10, "the next water push", 30);
		Assert.True(Math.Abs(clock.Elapsed.TotalSeconds - 3) < 0.5, clock.Elapsed.TotalSeconds + " s");
		TestGame.RunUntil(() => Global.ActorModel.WaterCon.Water >= dearCard.Cost, 20, "water for the dear card", 30);
		Place(dear, cell + new Vector2(0, 1));
		TestGame.RunUntil(() => Regex.IsMatch(Log.Substring(from), " places " + dearCard.ID + " at \\d+,\\d+, water \\d+\n"), 10, "the dear card played", 3);
		Assert.Empty(EngineHost.Exceptions);

		// The server kills the opposite main tower: no unit is led to it any more.
		NPC enemy = towers.First(n => n.Info.teamID == TeamModel.Instance.GetOppositeTeamID(TeamModel.Instance.MyTeamID) && n.Definition.id == 77701);
		Server.Program.Command("kill " + enemy.Info.serverID);
		TestGame.RunUntil(() => NPCManager.GetNPC(enemy.Info.serverID) == null, 10, "the kill", 3);
		Assert.NotSame(enemy, NPCManager.GetClosestTower(main));

		// The room ends; back in the menu, a sudden death reaches no battle.
		Server.Program.Command("end");
		TestGame.RunUntil(() => Program.Find("UI_ROOT/UI/BattleResultPanel(Clone)") != null, 10, "the result panel", 3);
		Program.RunLine("click UI_ROOT/UI/BattleResultPanel(Clone)/ReturnBtn");
		TestGame.RunUntil(() => Program.Find("GameMainScene/LoginBG/LoginBtn") != null, 10, "the main menu", 3);
		int menu = Log.Length;
		Server.Program.Command("sudden");
		TestGame.Settle();
		Assert.DoesNotContain("突然死亡", Log.Substring(menu));
		Assert.Empty(EngineHost.Exceptions);

		// Quitting destroys every object: MainEntry.OnDestroy closes the game and team links.
		Assert.False(Program.RunLine("quit"));
		TestGame.RunUntil(() => Log.Substring(from).Contains("game link closed") && Log.Substring(from).Contains("team link closed: " + LoginManager.Account + "\n"),
			5, "the links closed", 3);
	}

	[Fact]
	public void RobotsFillThePlayersMatchAndTheNextOneInRoomsOfTheirOwn()
	{
		FieldInfo matchCount = typeof(Server.Program).GetField("MatchCount", BindingFlags.NonPublic | BindingFlags.Static);
		FieldInfo robots = typeof(RobotManager).GetField("curRobotCount", BindingFlags.NonPublic | BindingFlags.Instance);
		TestGame.BootOnlineToMenu();
		matchCount.SetValue(null, 6);
		try
		{
			int from = Log.Length;
			Program.RunLine("click GameMainScene/LoginBG/LoginBtn");
			TestGame.RunUntil(() => Log.Substring(from).Contains("match in: " + LoginManager.Account + " (1/6)"), 30, "the player queued", 3);
			// Eleven robots: five join the player's match, six the next one; then no more are made.
			int first = (int)robots.GetValue(RobotManager.Instance);
			Program.RunLine("robots");
			TestGame.RunUntil(() => (int)robots.GetValue(RobotManager.Instance) == first + 11, 5, "eleven robots");
			robots.SetValue(RobotManager.Instance, 300);
			TestGame.RunUntil(() => StageManager.CurrentScene is OnlineBattleStage && Program.Find("UI_ROOT/UI/UIBattleStart(Clone)") != null
				&& Regex.Matches(Log.Substring(from), "game login: Robot_").Count == 11, 30, "the online battle and the robots' game logins", 3);
			TestGame.RunUntil(() => Regex.Matches(Program.Dump("UI_ROOT/UI/BattleUnitUI"), "\"Robot_\\d+\"").Count == 5, 10, "the five robots' towers named", 3);
			Assert.DoesNotContain("refused", Log.Substring(from));
			Assert.Empty(EngineHost.Exceptions);
		}
		finally
		{
			matchCount.SetValue(null, 1);
		}
	}

	static byte[] Frame<T>(MsgType cmd, T body)
	{
		MemoryStream stream = new MemoryStream();
		ProtoBuf.Serializer.Serialize(stream, body);
		return CmdUtil.GetPackage((int)cmd, 0, stream.ToArray()).Bytes;
	}

	[Fact]
	public void FramesJoinedAndSplitReachEachListenerOnceInOrder()
	{
		TestGame.Reset(offline: true);
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		RobotSocket socket = new RobotSocket();
		List<string> got = new List<string>();
		socket.AddCmdListener(MsgType.TestMsgOne, e => got.Add("one " + ((SocketEvent)e).GetData<MsgTestOne>().Val));
		socket.AddCmdListener(MsgType.TestMsgTwo, e => got.Add("two " + ((SocketEvent)e).GetData<MsgTestTwo>().Val));
		socket.AddCmdListener(MsgType.HeartBeat, e => got.Add("beat"));
		socket.AddEventListener(SocketEvent.DISCONNECT, e => got.Add("closed"));
		socket.Connect("127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		using (TcpClient server = listener.AcceptTcpClient())
		{
			NetworkStream stream = server.GetStream();
			// Two frames and a bodiless one in one write.
			stream.Write(Frame(MsgType.TestMsgOne, new MsgTestOne { Val = 1 }).Concat(Frame(MsgType.TestMsgTwo, new MsgTestTwo { Val = 2 }))
				.Concat(CmdUtil.GetPackage((int)MsgType.HeartBeat, 0, null).Bytes).ToArray());
			TestGame.RunUntil(() => got.Count >= 3, 5, "the joined frames", 3);
			// One frame a byte at a time.
			foreach (byte b in Frame(MsgType.TestMsgOne, new MsgTestOne { Val = 300 }))
			{
				stream.WriteByte(b);
				Thread.Sleep(2);
				TestGame.Run(Program.Step);
			}
			TestGame.RunUntil(() => got.Count >= 4, 5, "the split frame", 3);
		}
		TestGame.RunUntil(() => got.Count >= 5, 5, "the link to drop", 3);
		TestGame.Run(0.2f);
		Assert.Equal(new[] { "one 1", "two 2", "beat", "one 300", "closed" }, got);
		Assert.False(socket.IsConnected);

		// Nothing listens any more: the connect fails.
		listener.Stop();
		socket.AddEventListener(SocketEvent.CONNECT_FAILED, e => got.Add("failed"));
		socket.Connect("127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		TestGame.RunUntil(() => got.Count >= 6, 5, "the failed connect", 3);
		Assert.Equal("failed", got[5]);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void RobotRunsWholeLoginChain()
	{
		TestGame.Boot(offline: true, httpPort: TestServer.HttpPort);
		TestGame.RunUntil(() => Program.Find("GameMainScene") != null, 10, "main menu", 3);
		// As RobotManager.StartRobotItem makes it (the class is internal).
		string account = new System.Random().Next(1000000, 9999999).ToString();
		RobotModel model = new RobotModel { Account = account, Name = "Robot_" + account, Password = "123456" };
		Type type = typeof(RobotModel).Assembly.GetType("RobotLoginItem");
		object item = Activator.CreateInstance(type);
		type.GetMethod("Setup").Invoke(item, new object[] { model, "127.0.0.1", (uint)TestServer.HttpPort });
		RobotSocket team = (RobotSocket)type.GetField("teamSocket", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(item);
		RobotSocket game = (RobotSocket)type.GetField("gameSocket", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(item);
		try
		{
			// The game server login is answered once the robot has dropped its Login listener again.
			TestGame.RunUntil(() => Log.Contains("game login: " + model.Name + " (account " + account + ")")
				&& !game.HasEventListener(((int)MsgType.Login).ToString()), 20, "the robot's game login", 3);
			Assert.Contains("http login: account " + account + ",", Log);
			Assert.Contains("team login: " + account + "\n", Log);
			Assert.Contains("start game: " + account + "\n", Log);
			Assert.True(team.IsConnected && game.IsConnected);
			Assert.Empty(EngineHost.Exceptions);
		}
		finally
		{
			team.Close(false);
			game.Close(false);
		}
	}
}
