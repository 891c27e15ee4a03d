/*
 * Wraps parsed replies and socket payloads. ReceivePackage pairs a command id with an optional
 * body stream. SocketEvent holds a socket message's raw bytes and deserializes them as a protobuf
 * object on demand. SocketManager forwards each call to its one static RobotSocket.
 */
using System.IO;
using System.Net.Sockets;

using proto = usercmd;

public class ReceivePackage
{
	private int _cmdID;
	private MemoryStream _bodyStream;
	
	/// <summary>
	/// bodyStream defaults to null, so a package built with only an id has no body to deserialize.
	/// </summary>
	public ReceivePackage(int cmdID, MemoryStream bodyStream = null)
	{
		_cmdID = cmdID;
		_bodyStream = bodyStream;
	}
	
	public int CmdID{
		get{ return _cmdID;}
	}
	
	public MemoryStream BodyStream{
		get{ return _bodyStream;}
	}
}

public class SocketEvent : BaseEvent
{
	public const string CONNECT = "Connect";
	public const string CONNECT_FAILED = "ConnectFaild";
	public const string DISCONNECT = "Disconnect";
	
	private ByteArray _data;
	/// <summary>
	/// Passes null as the base event's data, so the payload lives only in _data.
	/// </summary>
	public SocketEvent(string type, ByteArray data): base(type, null)
	{
		_data = data;
	}
	
	
	public ByteArray RawData
	{
		get{return _data.Clone();}
	}
	
	public T GetData<T>()
	{
		byte[] bytes = _data.Bytes;
		
		// The bytes are written into a fresh stream on each call, so GetData can be called
		// repeatedly and each call deserializes a new object.
		MemoryStream dataStream = new MemoryStream();
		dataStream.Write(bytes, 0, bytes.Length);
		// Write leaves the position at the end of the stream, so without this rewind Deserialize
		// would see no bytes.
		dataStream.Position = 0;
		return ProtoBuf.Serializer.Deserialize<T>(dataStream);
	}
}

/// <summary>
/// The game server link (one RobotSocket); listeners set before the first Connect stay across links.
/// </summary>
public static class SocketManager
{
	private static RobotSocket _socket = new RobotSocket();

	public static void Connect(string address)
	{
		_socket.Connect(address);
	}

	public static void Close(bool dispatchEvent)
	{
		_socket.Close(dispatchEvent);
	}

	public static void AddEventListener(string type, System.Action<BaseEvent> listener)
	{
		_socket.AddEventListener(type, listener);
	}

	public static void RemoveEventListener(string type, System.Action<BaseEvent> listener)
	{
		_socket.RemoveEventListener(type, listener);
	}

	public static void AddCmdListener(proto.MsgType cmd, System.Action<BaseEvent> listener)
	{
		_socket.AddCmdListener(cmd, listener);
	}

	public static void RemoveCmdListener(proto.MsgType cmd, System.Action<BaseEvent> listener)
	{
		_socket.RemoveCmdListener(cmd, listener);
	}

	public static void Send(proto.MsgType cmd)
	{
		_socket.Send(cmd);
	}

	public static void Send<T>(proto.MsgType cmd, T data)
	{
		_socket.Send<T>(cmd, data);
	}

	/// <summary>
	/// Same as the MsgType overload but takes the command id as a plain int.
	/// </summary>
	public static void Send<T>(int cmd, T data)
	{
		_socket.Send<T>(cmd, data);
	}
}
