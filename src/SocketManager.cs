using System.IO;
using System.Net.Sockets;

using proto = usercmd;

public class ReceivePackage
{
	private int _cmdID;
	private MemoryStream _bodyStream;
	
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
		
		MemoryStream dataStream = new MemoryStream();
		dataStream.Write(bytes, 0, bytes.Length);
		dataStream.Position = 0;
		return ProtoBuf.Serializer.Deserialize<T>(dataStream);
	}
}
