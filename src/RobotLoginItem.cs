/*
 * Drives one bot through the full login chain. It sends an HTTP login post, then an HTTP request
 * for the team server address that carries the returned cookie. It then logs in to the team server
 * over a socket, joins matchmaking, and finally logs in over a socket to the game server named in
 * the match result. Each step starts the next from its success callback, and each listener is
 * removed as soon as it fires. One socket serves the team server and the other the game server.
 * Failed HTTP requests and short or error responses end the chain without any report.
 */
using System;
using System.Collections;
using System.IO;
using System.Collections.Generic;
using ProtoBuf;
using usercmd;
using UnityEngine;


/// <summary>
/// 机器人登录
/// </summary>
class RobotLoginItem
{
	RobotModel model;
	string IP;
	uint PORT;
	
	RobotSocket teamSocket;
	RobotSocket gameSocket;

	public RobotLoginItem()
	{
	}

	public void Setup(RobotModel data, string ip, uint port)
	{
	    teamSocket = new RobotSocket();
	    teamSocket.Setup();
	    gameSocket = new RobotSocket();
	    gameSocket.Setup();
		model = data;
	    IP = ip;
	    PORT = port;
		// Both sockets are created before the coroutine starts, so the later callbacks can use
		// them.
		MainEntry.Instance.StartCoroutine (RequestLoginRequest ());
	}

	IEnumerator RequestLoginRequest()
	{
		WWWForm form = new WWWForm ();
		form.AddField("c", 1);
		form.AddField("a", Uri.EscapeDataString(model.Account));
		form.AddField("n", Uri.EscapeDataString(model.Name));
		form.AddField("p", Uri.EscapeDataString(model.Password));
		form.AddField("ver",1);
		form.AddField("dev", "00000");
		form.AddField("device", "android");
		var url = "http://" + IP + ":" + PORT + "/msg";
		WWW www = new WWW(url, form.data);
		yield return www;
		if (www.error != null)
		{
		}
		else if (www.isDone)
		{
			byte[] responseBytes = www.bytes;
			//header: length 3byte + compress flag 1byte + cmdid 2byte
			if (responseBytes == null || responseBytes.Length < 6)
			{
				yield break;
			}
			ByteArray receiveBytes = new ByteArray();
			receiveBytes.WriteBytes(responseBytes, 0);
			//parse total length
			uint len1 = receiveBytes.ReadUnsignedByte();
			uint len2 = receiveBytes.ReadUnsignedByte();
			uint len3 = receiveBytes.ReadUnsignedByte();
			// The length is little-endian across three bytes: bytes 0x10, 0x00, 0x00 give 16, so
			// the body after the command id is 14 bytes.
			uint packBodyLen = len1 | (len2 << 8) | (len3 << 16);
			bool isCompress = receiveBytes.ReadUnsignedByte() == 1;
			uint cmdID = (uint)receiveBytes.ReadUnsignedShort();
			//packBodyLen: cmdid 2byte + length
			if (packBodyLen < 2 || (long)packBodyLen - 2 > (long)responseBytes.Length - 6)
			{
				yield break;
			}
			// The length includes the two command id bytes already read, hence the minus two; the
			// check above keeps this within the response.
			byte[] packBody = new byte[packBodyLen - 2];
			receiveBytes.ReadBytes(packBody, packBody.Length);
			if (isCompress)
			{
				packBody = GZipFileUtil.Uncompress(packBody);
			}

			MemoryStream stream = new MemoryStream();
			stream.Write(packBody, 0, packBody.Length);
			stream.Position = 0;
			// Command 25 is decoded as an error message and the chain stops; any other id is
			// treated as a login reply.
			if (cmdID == (uint)MsgType.ErrorMsg)
			{
				RetErrorMsg errorMsg = ProtoBuf.Serializer.Deserialize<RetErrorMsg>(stream);
			}
			else
			{
				RetLoginMsg loginMsg = ProtoBuf.Serializer.Deserialize<RetLoginMsg>(stream);
				model.cookies = new Dictionary<string, string>();
				// The session cookie from the login response is stored so that the team address
				// request can send it back.
				model.cookies.Add("COOKIE", www.responseHeaders["SET-COOKIE"]);
				MainEntry.Instance.StartCoroutine(RequestTeamServerAddress());
			}
		}
	}

	IEnumerator RequestTeamServerAddress()
	{
		var form = new WWWForm();
		form.AddField("c", 39);
		form.AddField("a", model.Account);
		var url = "http://" + IP + ":" + PORT + "/msg";
		WWW www = new WWW(url, form.data, model.cookies);
		yield return www;
		if (www.error != null)
		{
		}
		else if (www.isDone)
		{
			RetTeamAddr teamAddr = CmdUtil.ParseCmd<RetTeamAddr>(www.bytes);
			model.teamServerkey = teamAddr.Key;
			model.teamServerAddress = teamAddr.Address;
			ConnectTeamServer();
		}
	}

	void ConnectTeamServer()
	{
		teamSocket.AddEventListener("Connect", OnTeamServerConnect);
		teamSocket.Connect(model.teamServerAddress);
	}

	void OnTeamServerConnect(BaseEvent evt)
	{
		teamSocket.RemoveEventListener("Connect", OnTeamServerConnect);
		ReqTeamLogin data = new ReqTeamLogin();
		data.Name = model.Account;
		data.Key = model.teamServerkey;
		teamSocket.AddCmdListener(TeamCmd.Login, OnTeamServerLoginSuccess);
		teamSocket.Send(TeamCmd.Login, data);
	}

	void OnTeamServerLoginSuccess(BaseEvent evt)
	{
		teamSocket.RemoveCmdListener(TeamCmd.Login, OnTeamServerLoginSuccess);
		MatchTeam();
	}

	void MatchTeam()
	{
		teamSocket.AddCmdListener(TeamCmd.StartGame, OnTeamMatchSuccess);
		// The StartGame listener is registered before MatchIn is sent, so the reply is already
		// handled when it arrives.
		teamSocket.Send(TeamCmd.MatchIn);
	}
	
	void OnTeamMatchSuccess(BaseEvent evt)
	{
		teamSocket.RemoveCmdListener(TeamCmd.StartGame, OnTeamMatchSuccess);
		var data = (SocketEvent)evt;
		RetStartGame startGame = data.GetData<RetStartGame>();
		model.GameServerInfo = startGame;
		gameSocket.AddEventListener("Connect", OnGameServerConnect);
		gameSocket.Connect(model.GameServerInfo.Address);

	}

	void OnGameServerConnect(BaseEvent evt)
	{
		// Both game server handlers defer their work to the next frame through MainEntry.
		MainEntry.RunInNextFrame(() =>
		{
		    gameSocket.RemoveEventListener("Connect", OnGameServerConnect);
		    MsgLogin data = new MsgLogin();
			data.name = model.Name;
		    data.key = model.GameServerInfo.Key;
			data.carrer = 1;
			gameSocket.AddCmdListener(MsgType.Login, OnGameServerLoginSuccess);
			gameSocket.Send(MsgType.Login, data);
		});
	
	}

	void OnGameServerLoginSuccess(BaseEvent evt)
	{
		MainEntry.RunInNextFrame(() =>
		{
		    gameSocket.RemoveCmdListener(MsgType.Login, OnGameServerLoginSuccess);
		    Log.P("OnGameServerLoginSuccess!!!!!!!!");
		});
	}
}
