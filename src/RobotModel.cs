/*
 * Holds one bot's credentials, session cookie, and the team and game server details filled in
 * during login.
 */
using System.Collections.Generic;
using usercmd;

/// <summary>
/// 机器人数据
/// </summary>
public class RobotModel
{
	public string Account;
	public string Name;
	public string Password;

	public Dictionary<string, string> cookies;

	public string teamServerAddress;
	public string teamServerkey;
    public RetStartGame GameServerInfo;
}
