/*
 * Runs a single player's login chain through static state. Login saves the trimmed credentials and
 * starts an HTTP form post. Its reply is parsed into a command package that is either an error or
 * a login result. On success, the reply's cookie goes with a second post that returns the team
 * server address and key. A socket to that server is then opened and a team login command is sent,
 * and its reply enters the main scene. _isRequesting blocks a new Login while the chain runs and
 * is cleared on each shown failure path and at the end. Results reach listeners through the
 * class's own dispatcher as "loginSuccess" or "loginError" events.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using proto = usercmd;

public class LoginManager
{
	/// <summary>
	/// Account, Password and Name are loaded by InitAccountCache and sent in the login form, but
	/// SaveAccount stores only Account and Password.
	/// </summary>
	public static string Account = string.Empty;
	public static string Password = string.Empty;
	public static string Name = string.Empty;
	/// <summary>
	/// Set from the login reply's Id after the "loginSuccess" event has already been dispatched.
	/// </summary>
	public static ulong playerId;
	public static uint ServerID = 0;

	public const string LOCAL_ACCOUNT = "LOCAL_ACCOUNT";
	public const string LOCAL_PASSWORD = "LOCAL_PASSWORD";
	public const string LOCAL_NAME = "LOCAL_NAME";

	/// <summary>
	/// Must be set before Login, because both HTTP requests post to the /msg path on this host and
	/// port.
	/// </summary>
	public static string IP;
	public static uint PORT;

	/// <summary>
	/// True from Login until the team login reply or a failure, and while it is true Login returns
	/// at once.
	/// </summary>
	private static bool _isRequesting = false;
	private static string _teamServerAddress;
	private static string _teamServerkey;
	private static Dictionary<string,string> _cookies;
	private static EventDispatcher _dispatcher = new EventDispatcher();

	public static proto.RetStartGame GameServerInfo;
	

	public static void Login(string account, string passWord)
	{
		if(_isRequesting) return;
		_isRequesting = true;
		// The trimmed values are what get saved and sent, so stored credentials keep no
		// surrounding spaces.
		Account = account.Trim();
		Password = passWord.Trim();
		SaveAccount();
		
		MainEntry.Instance.StartCoroutine(RequestLoginRequest());
	}
	
	public static void InitAccountCache()
	{
		// Each key is read only when present, so values already in the fields stay when nothing is
		// stored; an exception is logged and leaves the remaining fields as they were.
		try{
			if(PlayerPrefs.HasKey(LOCAL_NAME))
			{
				Name = PlayerPrefs.GetString(LOCAL_NAME);
			}
			BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
			if(PlayerPrefs.HasKey(LOCAL_ACCOUNT))
			{
				Account = PlayerPrefs.GetString(LOCAL_ACCOUNT);
			}
			if(PlayerPrefs.HasKey(LOCAL_ACCOUNT))
			{
				Account = PlayerPrefs.GetString(LOCAL_ACCOUNT);
			}
			if(PlayerPrefs.HasKey(LOCAL_PASSWORD))
			{
				Password = PlayerPrefs.GetString(LOCAL_PASSWORD);
			}
		}
		catch
		{
			UnityEngine.Debug.Log("Get Local Account Error....");
		}
		
	}
	
	public static void SaveAccount()
	{
		try{
			PlayerPrefs.SetString(LOCAL_ACCOUNT, Account);
			PlayerPrefs.SetString(LOCAL_PASSWORD, Password);
		}
		catch
		{
			UnityEngine.Debug.Log("Save Local Account Error....");
		}
	}
	
	#region http request
	private static IEnumerator RequestLoginRequest()
	{
		WWWForm form = new WWWForm();
		form.AddField("c", 1);
		// Values are percent-escaped before being added to the form, whereas the team address
		// request adds Account as it is.
		form.AddField("a", System.Uri.EscapeDataString(Account));
		form.AddField("n", System.Uri.EscapeDataString(Name));
		form.AddField("p", System.Uri.EscapeDataString(Password));
		form.AddField("ver", 1);
		form.AddField("dev", "00000");
		form.AddField("device", "android");
		DebugConsole.Instance.Log("try login... account:" + Account + " name:" + Name);

		string url = "http://" + IP + ":" + PORT + "/msg";
		WWW www = new WWW(url, form.data);
		// Suspends the coroutine until the request finishes, after which error is non-null if the
		// request failed.
		yield return www;
		
		if(www.error != null)
		{
			_isRequesting = false;
			DebugConsole.Instance.Log("Request Login fail... error is: " + www.error);
			DispatchEvent(new LoginEvent("loginError", "登录失败"));
		}
		else if(www.isDone)
		{	
			ByteArray receiveBytes = new ByteArray();
			receiveBytes.WriteBytes(www.bytes, 0);				
			// CmdUtil splits the reply into a command id and a body stream, and an ErrorMsg id
			// means the login was refused.
			ReceivePackage pack = CmdUtil.ParseCmd(receiveBytes);
			if(pack.CmdID == (int)proto.MsgType.ErrorMsg)
			{
				_isRequesting = false;
				proto.RetErrorMsg errorMsg = ProtoBuf.Serializer.Deserialize<proto.RetErrorMsg>(pack.BodyStream);
				DebugConsole.Instance.Log("login error code:" + errorMsg.RetCode + " para:" + errorMsg.Params);
				DispatchEvent(new LoginEvent("loginError", "登录失败"));
				
			}
			else
			{
				proto.RetLoginMsg loginMsg = ProtoBuf.Serializer.Deserialize<proto.RetLoginMsg>(pack.BodyStream);
				DebugConsole.Instance.Log("login success account:" + loginMsg.Account + " id:" + loginMsg.Id);	
				// Listeners that run synchronously on this event still see the previous playerId,
				// because it is assigned on the next line.
				DispatchEvent(new LoginEvent("loginSuccess", "登录成功"));
				playerId = loginMsg.Id;
				
				_cookies = new Dictionary<string, string>();
				// The login reply's Set-Cookie value is replayed as a COOKIE header on the team
				// address request, tying that request to this login session.
				_cookies.Add("COOKIE",www.responseHeaders["SET-COOKIE"]);
				MainEntry.Instance.StartCoroutine(RequestTeamServerAddress());	
			}
			
		}
	}
	
	/// <summary>
	/// Null until the team address reply arrives and OnTeamServerConnect sends it in the team login
	/// request.
	/// </summary>
	public static string Key
	{
		get{
			return _teamServerkey;
		}
	}
	
	private static IEnumerator RequestTeamServerAddress()
	{
		WWWForm form = new WWWForm();
		form.AddField("c", 39);
		form.AddField("a", Account);
				
		string url = "http://" + IP + ":" + PORT + "/msg";
		WWW www = new WWW(url, form.data, _cookies);
		yield return www;
		
		if(www.error != null)
		{
			_isRequesting = false;
			DebugConsole.Instance.Log("Request Team Server Address fail... error is: " + www.error);
			DispatchEvent(new LoginEvent("loginError", "服务器地址获取失败"));
		}
		else if(www.isDone)
		{	
			ByteArray receiveBytes = new ByteArray();
			receiveBytes.WriteBytes(www.bytes, 0);				
			ReceivePackage pack = CmdUtil.ParseCmd(receiveBytes);
			// Here the flag is cleared after the event is dispatched, so a listener that calls
			// Login from its handler is still ignored.
			if(pack.CmdID == (int)proto.MsgType.ErrorMsg)
			{
				proto.RetErrorMsg errorMsg = ProtoBuf.Serializer.Deserialize<proto.RetErrorMsg>(pack.BodyStream);
				DebugConsole.Instance.Log("login error code:" + errorMsg.RetCode + " para:" + errorMsg.Params);
				DispatchEvent(new LoginEvent("loginError", "服务器地址获取失败"));
				_isRequesting = false;
			}
			else
			{
				proto.RetTeamAddr teamAddr = ProtoBuf.Serializer.Deserialize<proto.RetTeamAddr>(pack.BodyStream);
				_teamServerkey = teamAddr.Key;
				_teamServerAddress = teamAddr.Address;
				DebugConsole.Instance.Log("Connect Team Server Adress:" + _teamServerAddress);	

				// _isRequesting stays true through the socket phase, until
				// OnTeamServerLoginSuccess or OnSocketConnectFail clears it.
				ConnectTeamServer();
			}
		}
	}
	#endregion
	
	#region connect and login team server
	public static void ConnectTeamServer()
	{
		// Both handlers are registered before Connect so that a connect or connect-failed event
		// has a handler when it fires.
		TeamSocketManager.AddEventListener(SocketEvent.CONNECT_FAILED, OnSocketConnectFail);
		TeamSocketManager.AddEventListener(SocketEvent.CONNECT, OnTeamServerConnect);
		TeamSocketManager.Connect(_teamServerAddress);
	}
	
	private static void OnTeamServerConnect(BaseEvent evt)
	{
		DebugConsole.Instance.Log("Team Server Connect Success");
		proto.ReqTeamLogin req = new proto.ReqTeamLogin();
		req.Name = Account;
		req.Key = _teamServerkey;
		// The reply listener is added before the command is sent and runs on any Login reply
		// without checking its content.
		TeamSocketManager.AddCmdListener(proto.TeamCmd.Login, OnTeamServerLoginSuccess);
		TeamSocketManager.Send(proto.TeamCmd.Login, req);
	}
	
	private static void OnTeamServerLoginSuccess(BaseEvent evt)
	{
		// Removing the listener first means a later reply to the same command won't enter the main
		// scene again.
		TeamSocketManager.RemoveCmdListener(proto.TeamCmd.Login, OnTeamServerLoginSuccess);
		DebugConsole.Instance.Log("Team Server Login Success");
		MainEntry.Instance.EnterMainScene();
		_isRequesting = false;
	}
	#endregion
	
	#region Match Team
	public static void MatchTeam()
	{
		// The StartGame listener is registered before MatchIn is sent and removes itself on the
		// first StartGame, so each MatchTeam call adds it afresh.
		TeamSocketManager.AddCmdListener(proto.TeamCmd.StartGame,OnTeamMatchSuccess);
		TeamSocketManager.Send(proto.TeamCmd.MatchIn);
		DebugConsole.Instance.Log("Start Match Player");
	}
	
	private static void OnTeamMatchSuccess(BaseEvent evt)
	{
		DebugConsole.Instance.Log("Match Player Success !!!");
		TeamSocketManager.RemoveCmdListener(proto.TeamCmd.StartGame,OnTeamMatchSuccess);
		
		SocketEvent socEvt = (SocketEvent)evt;
		// The event's bytes are deserialized as RetStartGame and kept in GameServerInfo for the
		// later game server connection.
		GameServerInfo = socEvt.GetData<proto.RetStartGame>();
		
		PopManager.ShowSimpleItem("玩家已就位 准备开战！!", POP_TYPE.normal, 2);
		SetTimeout.Start(StartOnlineGame, 1, true);
	}
	
	private static void StartOnlineGame()
	{
		MainEntry.Instance.ConnectGameServer();
	}
	
	
	/// <summary>
	/// The flag is cleared so Login can be retried, but the failure is only logged and no
	/// "loginError" event is dispatched.
	/// </summary>
	private static void OnSocketConnectFail(BaseEvent evt)
	{
		_isRequesting = false;
		UnityEngine.Debug.Log("Connect server fail...please retry");
	}
	#endregion
	
	#region event system
	/// <summary>
	/// All of these forward to one shared dispatcher, so listeners stay registered across logins
	/// until removed.
	/// </summary>
	public static void RemoveAllEventListener()
	{
		_dispatcher.RemoveAllEventListender();
	}
	
	public static bool HasEventListener(string type)
	{
		return _dispatcher.HasEventListener(type);
	}
	
	public static void AddEventListener(string type, Action<BaseEvent> listener)
	{
		_dispatcher.AddEventListener(type, listener);
	}
	
	public static void RemoveEventListener(string type, Action<BaseEvent> listener)
	{
		_dispatcher.RemoveEventListener(type, listener);
	}
	
	public static void DispatchEvent(BaseEvent evt)
	{
		_dispatcher.DispatchEvent(evt);
	}
	#endregion
}
