using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;

/// <summary>The stand-in server, in-process on free loopback ports. Its state is static: it starts once per test
/// process, on first use of HttpPort, and stops with the process.</summary>
public static class TestServer
{
	static readonly Lazy<int> httpPort = new Lazy<int>(() =>
	{
		TcpListener[] free = Enumerable.Range(0, 3).Select(i => new TcpListener(IPAddress.Loopback, 0)).ToArray();
		foreach (TcpListener l in free)
			l.Start();
		int[] ports = free.Select(l => ((IPEndPoint)l.LocalEndpoint).Port).ToArray();
		foreach (TcpListener l in free)
			l.Stop();
		Server.Program.Start(new[] { "--http", ports[0] + "", "--team", ports[1] + "", "--game", ports[2] + "", "--match", "1" });
		return ports[0];
	});

	/// <summary>The HTTP port to put in Main.xml (TestGame.Boot's httpPort); starts the server on first use.</summary>
	public static int HttpPort
	{
		get { return httpPort.Value; }
	}
}
