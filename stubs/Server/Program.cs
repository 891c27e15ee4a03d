// Plain stand-in of the game's servers (HTTP login, team server, game server) on 127.0.0.1; it answers the client and does not simulate the battle.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Server;

public static class Program
{
	// Every handler runs under this lock: the servers share the accounts.
	internal static readonly object Lock = new object();
	internal static int HttpPort = 8800, TeamPort = 8801, GamePort = 8802, MatchCount = 1;
	internal static Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
	// The game server's clock: water grows without a request (GameServer.Tick).
	static Timer _tick;

	static void Main(string[] args)
	{
		Start(args);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Command(line);
		}
		Thread.Sleep(Timeout.Infinite);
	}

	/// <summary>
	/// Opens the three servers (arguments: --http, --team, --game ports, --match players).
	/// </summary>
	public static void Start(string[] args)
	{
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			int value = int.Parse(args[i + 1]);
			switch (args[i])
			{
				case "--http": HttpPort = value; break;
				case "--team": TeamPort = value; break;
				case "--game": GamePort = value; break;
				case "--match": MatchCount = value; break;
				default: throw new ArgumentException("unknown argument " + args[i]);
			}
		}
		Http.Start();
		Listen(TeamPort, TeamServer.Handle, TeamServer.Closed);
		Listen(GamePort, GameServer.Handle, GameServer.Closed);
		_tick = new Timer(state =>
		{
			lock (Lock)
			{
				GameServer.Tick();
			}
		}, null, 100, 100);
		Log("servers on 127.0.0.1: http " + HttpPort + ", team " + TeamPort + ", game " + GamePort + ", match " + MatchCount + " (type help)");
	}

	/// <summary>
	/// One operator console line (help lists them).
	/// </summary>
	public static void Command(string line)
	{
		lock (Lock)
		{
			try
			{
				GameServer.Command(line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
			}
			catch (Exception e)
			{
				Log("bad command (" + e.Message + "), type help");
			}
		}
	}

	public static void Log(string text)
	{
		Console.WriteLine(text);
	}

	internal static string NewKey()
	{
		return Guid.NewGuid().ToString("N");
	}

	// A CmdUtil frame of the command with the message (none: a bodiless frame).
	internal static byte[] Frame(Enum cmd, object message)
	{
		byte[] body = null;
		if (message != null)
		{
			MemoryStream stream = new MemoryStream();
			ProtoBuf.Serializer.NonGeneric.Serialize(stream, message);
			body = stream.ToArray();
		}
		return CmdUtil.GetPackage(Convert.ToInt32(cmd), 0, body).Bytes;
	}

	// Accepts links on the port; each link's frames go to handle, and closed is told when it ends.
	static void Listen(int port, Action<Peer, int, MemoryStream> handle, Action<Peer> closed)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		new Thread(() =>
		{
			while (true)
			{
				Peer peer = new Peer(listener.AcceptTcpClient());
				new Thread(() => peer.Run(handle, closed)) { IsBackground = true }.Start();
			}
		}) { IsBackground = true }.Start();
	}
}

/// <summary>One account: its login id and its card library (owned cards, three groups).</summary>
class Account
{
	// The cards of the AI decks (PlayerAIController); the groups are the decks of AI teams 2, 3 and 6.
	public static readonly List<uint> Owned = new List<uint> { 100101, 200101, 300101, 100201, 200201, 300201, 100301, 200301, 300301, 100401, 200401, 300401, 100501 };

	public string Name;
	public ulong Id;
	public uint GroupIndex;
	public List<uint>[] Groups =
	{
		new List<uint> { 100201, 200201, 300201, 100301, 200301, 300301, 100401, 200401 },
		new List<uint> { 100301, 200301, 300301, 100401, 200401, 300401, 100501, 200101 },
		new List<uint> { 100101, 200201, 300201, 100201, 200301, 300301, 100301, 200401 },
	};

	// The account of that name, made on first use with the next id.
	public static Account Get(string name)
	{
		Account account;
		if (!Program.Accounts.TryGetValue(name, out account))
		{
			account = new Account { Name = name, Id = (ulong)Program.Accounts.Count + 1 };
			Program.Accounts.Add(name, account);
		}
		return account;
	}
}

/// <summary>One TCP link to a client, in CmdUtil frames.</summary>
class Peer
{
	TcpClient _client;
	public Account Account;
	public string Name;
	public Room Room;
	public int Index;
	public List<uint> Hand;
	public int Water;
	public double WaterTime;

	public Peer(TcpClient client)
	{
		_client = client;
	}

	public void Run(Action<Peer, int, MemoryStream> handle, Action<Peer> closed)
	{
		try
		{
			BinaryReader reader = new BinaryReader(_client.GetStream());
			ReceivePackage pack;
			while ((pack = RobotSocket.ReadPackage(reader)) != null)
			{
				lock (Program.Lock)
				{
					handle(this, pack.CmdID, pack.BodyStream ?? new MemoryStream());
				}
			}
		}
		catch (IOException)
		{
		}
		catch (Exception e)
		{
			Program.Log("dropped a link: " + e);
		}
		lock (Program.Lock)
		{
			closed(this);
		}
		_client.Close();
	}

	public void Send(Enum cmd, object message = null)
	{
		byte[] bytes = Program.Frame(cmd, message);
		try
		{
			_client.GetStream().Write(bytes, 0, bytes.Length);
		}
		catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
		{
		}
	}
}
