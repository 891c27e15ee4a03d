/*
 * Keeps the team server link alive with a heartbeat each second and logs in again with the saved
 * account when the link is lost. A disconnect event and an 8-second response timeout both call
 * Login and set the reconnecting flag. While that flag is set, no heartbeats are sent. The next
 * connect clears the flag and restarts the interval, and Setup must run first to hook both events.
 */
using UnityEngine;

public class TeamHeartBeatListener
{
    private static float _lastResponse;//上次心跳响应时间
    private static bool _isReconnecting;//是否正在重连
	
    public TeamHeartBeatListener()
    {
		
    }
	
    public static void Setup()
    {
        TeamSocketManager.AddEventListener("Connect", OnTeamServerConnted);
        TeamSocketManager.AddEventListener("Disconnect", OnTeamServerDisConnted);
    }
	
    private static void OnTeamServerConnted(BaseEvent evt)
    {
        TeamSocketManager.AddCmdListener(usercmd.TeamCmd.HeartBeat, OnHeartBeatResponse);
        SetInterval.Clear(OnInterval);

        _isReconnecting = false;
        SetInterval.Start(OnInterval, 1f, true);

        _lastResponse = Time.time;
    }
	
    private static void OnTeamServerDisConnted(BaseEvent evt)
    {
        LoginManager.Login(LoginManager.Account,LoginManager.Password);///利用保存的账户发起链接
        _isReconnecting = true;
        _lastResponse = Time.time;
    }
	
    private static void OnInterval()
    {
        if (Time.time - _lastResponse > 8f) ///心跳响应8s超时室即可认为断线，因为网上测试中存在已经链接过的瞬间断线情况
        {
            DebugConsole.Instance.Log("Team Server Lose Connnect....Start Reconnect");
            // Resetting the time gives each login attempt a further 8 seconds before the next one,
            // instead of retrying on every tick.
            _lastResponse = Time.time;

            _isReconnecting = true;
            LoginManager.Login(LoginManager.Account,LoginManager.Password);
        }
        else if (!_isReconnecting)
        {
            TeamSocketManager.Send(usercmd.TeamCmd.HeartBeat);
        }
    }
	
    private static void OnHeartBeatResponse(BaseEvent evt)
    {
        _lastResponse = Time.time;
    }
}
