// HTTP part of the stand-in server: POST /msg with c=1 (login) or c=39 (team server address).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using usercmd;

namespace Server;

static class Http
{
	// Session cookie value -> account.
	static Dictionary<string, Account> _sessions = new Dictionary<string, Account>();

	public static void Start()
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + Program.HttpPort + "/");
		listener.Start();
		new Thread(() =>
		{
			while (true)
			{
				HttpListenerContext context = listener.GetContext();
				lock (Program.Lock)
				{
					try
					{
						Answer(context);
					}
					catch (Exception e)
					{
						Program.Log("http request dropped: " + e.Message);
						context.Response.Abort();
					}
				}
			}
		}) { IsBackground = true }.Start();
	}

	static void Answer(HttpListenerContext context)
	{
		Dictionary<string, string> form = new Dictionary<string, string>();
		foreach (string pair in new StreamReader(context.Request.InputStream).ReadToEnd().Split('&', StringSplitOptions.RemoveEmptyEntries))
		{
			string[] nameValue = pair.Split('=', 2);
			form[WebUtility.UrlDecode(nameValue[0])] = nameValue.Length > 1 ? WebUtility.UrlDecode(nameValue[1]) : "";
		}
		string c = context.Request.Url.AbsolutePath == "/msg" && form.ContainsKey("c") ? form["c"] : "";
		byte[] reply = null;
		if (c == "1")
		{
			// The client escapes a, n and p itself before the form encodes them again.
			Account account = Account.Get(Uri.UnescapeDataString(form["a"]));
			string session = Program.NewKey();
			_sessions[session] = account;
			context.Response.Headers.Add("Set-Cookie", "sid=" + session);
			reply = Program.Frame(MsgType.Login, new RetLoginMsg { Account = account.Name, Id = account.Id, Password = "", NickName = Uri.UnescapeDataString(form["n"]) });
			Program.Log("http login: account " + account.Name + ", id " + account.Id);
		}
		else if (c == "39")
		{
			// The cookie header carries the Set-Cookie value; its first name=value is the session.
			string cookie = context.Request.Headers["Cookie"] ?? "";
			string session = cookie.Split(';')[0].Split('=', 2)[^1];
			Account account;
			if (_sessions.TryGetValue(session, out account))
			{
				reply = Program.Frame(MsgType.TeamAddr, new RetTeamAddr { Address = "127.0.0.1:" + Program.TeamPort, Key = Program.NewKey() });
				Program.Log("http team address for " + account.Name);
			}
			else
			{
				reply = Program.Frame(MsgType.ErrorMsg, new RetErrorMsg { RetCode = 1 });
				Program.Log("http team address refused: no session");
			}
		}
		else
		{
			context.Response.StatusCode = 404;
		}
		if (reply != null)
		{
			context.Response.OutputStream.Write(reply, 0, reply.Length);
		}
		context.Response.Close();
	}
}
