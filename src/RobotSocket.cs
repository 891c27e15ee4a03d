/*
 * One TCP link to a server given as "host:port", carrying CmdUtil frames. Command listeners are
 * keyed by the numeric command id, so an id has one key whichever enum names it. A reader thread
 * only queues; a hidden pump object runs the queued callbacks on the frame loop, as Unity's main
 * thread would. SocketManager and TeamSocketManager each hold one of these; each robot has two.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

public class RobotSocket : EventDispatcher
{
	private static ConcurrentQueue<Action> _queue = new ConcurrentQueue<Action>();
	private static SocketPump _pump;

	private TcpClient _client;
	private bool _connected;

	public bool IsConnected
	{
		get { return _connected; }
	}

	/// <summary>
	/// Makes sure the pump exists (again after the scene objects were all destroyed).
	/// </summary>
	public void Setup()
	{
		if (_pump == null)
		{
			GameObject go = new GameObject("SocketPump");
			GameObject.DontDestroyOnLoad(go);
			_pump = go.AddComponent<SocketPump>();
		}
	}

	/// <summary>
	/// Closes an open link silently first. Dispatches Connect, or ConnectFaild, on a later frame.
	/// </summary>
	public void Connect(string address)
	{
		Setup();
		Close(false);
		string[] hostPort = address.Split(':');
		TcpClient client = new TcpClient();
		_client = client;
		Thread thread = new Thread(() => Run(client, hostPort[0], int.Parse(hostPort[1])));
		thread.IsBackground = true;
		thread.Start();
	}

	/// <summary>
	/// Drops the link; dispatchEvent = tell the listeners with Disconnect if it was open.
	/// </summary>
	public void Close(bool dispatchEvent)
	{
		bool wasConnected = _connected;
		if (_client != null)
		{
			_client.Close();
			_client = null;
		}
		_connected = false;
		if (dispatchEvent && wasConnected)
		{
			DispatchEvent(new SocketEvent(SocketEvent.DISCONNECT, null));
		}
	}

	public void AddCmdListener(Enum cmd, Action<BaseEvent> listener)
	{
		AddEventListener(Convert.ToInt32(cmd).ToString(), listener);
	}

	public void RemoveCmdListener(Enum cmd, Action<BaseEvent> listener)
	{
		RemoveEventListener(Convert.ToInt32(cmd).ToString(), listener);
	}

	public void Send(Enum cmd)
	{
		Write(CmdUtil.GetPackage(Convert.ToInt32(cmd), 0, null));
	}

	public void Send<T>(Enum cmd, T data)
	{
		Send<T>(Convert.ToInt32(cmd), data);
	}

	public void Send<T>(int cmd, T data)
	{
		MemoryStream stream = new MemoryStream();
		ProtoBuf.Serializer.Serialize<T>(stream, data);
		Write(CmdUtil.GetPackage(cmd, 0, stream.ToArray()));
	}

	// Nothing is sent while the link is not open; a write on a dropped link is left to the reader
	// to report.
	private void Write(ByteArray package)
	{
		if (!_connected)
		{
			return;
		}
		try
		{
			byte[] bytes = package.Bytes;
			_client.GetStream().Write(bytes, 0, bytes.Length);
		}
		catch (IOException)
		{
		}
	}

	private void Run(TcpClient client, string host, int port)
	{
		try
		{
			client.Connect(host, port);
		}
		catch (Exception)
		{
			Post(client, () =>
			{
				_client = null;
				DispatchEvent(new SocketEvent(SocketEvent.CONNECT_FAILED, null));
			});
			return;
		}
		Post(client, () =>
		{
			_connected = true;
			DispatchEvent(new SocketEvent(SocketEvent.CONNECT, null));
		});
		try
		{
			BinaryReader reader = new BinaryReader(client.GetStream());
			ReceivePackage pack;
			while ((pack = ReadPackage(reader)) != null)
			{
				ByteArray body = new ByteArray();
				if (pack.BodyStream != null)
				{
					body.WriteBytes(pack.BodyStream.ToArray());
				}
				string key = pack.CmdID.ToString();
				Post(client, () => DispatchEvent(new SocketEvent(key, body)));
			}
		}
		catch (Exception)
		{
			// A read error, a bad frame or Close on this link all end the loop.
		}
		Post(client, () => Close(true));
	}

	/// <summary>
	/// Reads one whole frame (6-byte header, then length - 2 body bytes); null at the end of the
	/// stream. The stand-in server reads its frames with it too.
	/// </summary>
	public static ReceivePackage ReadPackage(BinaryReader reader)
	{
		byte[] header = reader.ReadBytes(6);
		if (header.Length < 6)
		{
			return null;
		}
		int length = header[0] | header[1] << 8 | header[2] << 16;
		byte[] body = reader.ReadBytes(Math.Max(length - 2, 0));
		if (body.Length < length - 2)
		{
			return null;
		}
		ByteArray frame = new ByteArray();
		frame.WriteBytes(header);
		frame.WriteBytes(body);
		return CmdUtil.ParseCmd(frame);
	}

	// Queues an action for the frame loop; it is dropped if the link was replaced or closed since.
	private void Post(TcpClient client, Action action)
	{
		_queue.Enqueue(() =>
		{
			if (_client == client)
			{
				action();
			}
		});
	}

	private class SocketPump : MonoBehaviour
	{
		void Update()
		{
			Action action;
			while (_queue.TryDequeue(out action))
			{
				action();
			}
		}
	}
}
