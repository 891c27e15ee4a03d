/*
 * Watches the battle server link with a heartbeat sent once per second, and Setup must run first
 * to hook the connect and disconnect events. A connect registers the response handler and starts
 * the interval. Each tick sends a heartbeat until more than 8 seconds pass without a response.
 * Then the interval stops and, only if the team link is still up, the game shows the UI stage.
 */
using UnityEngine;

public class BattleHeartBeatListener
{
    private static float _lastResponse;

    public BattleHeartBeatListener()
    {

    }

    public static void Setup()
    {
        SocketManager.AddEventListener("Connect", OnBattleServerConnted);
        SocketManager.AddEventListener("Disconnect", OnBattleServerDisConnted);
    }

    private static void OnBattleServerConnted(BaseEvent evt)
    {
        SocketManager.AddCmdListener(usercmd.MsgType.HeartBeat, OnHeartBeatResponse);
        SetInterval.Start(OnInterval, 1f, true);

        // Resetting here gives a new connection the full 8 seconds before the first timeout can
        // fire.
        _lastResponse = Time.time;
    }

    private static void OnBattleServerDisConnted(BaseEvent evt)
    {
        SetInterval.Clear(OnInterval);
    }

    private static void OnInterval()
    {
        if (Time.time - _lastResponse > 8f) ///心跳响应8s超时室即可认为断线，因为网上测试中存在已经链接过的瞬间断线情况
        {
            DebugConsole.Instance.Log("Battle Server Lose Connnect....");
            SetInterval.Clear(OnInterval);

            ///当Teamserver还是链接中直接回到主城
            if (TeamSocketManager.Instance.IsConnected)
            {
                StageManager.Show(EnumStageType.UI);
            }
        }
        else
        {
            SocketManager.Send(usercmd.MsgType.HeartBeat);
        }
    }

    private static void OnHeartBeatResponse(BaseEvent evt)
    {
        _lastResponse = Time.time;
    }
}
