/*
 * Coordinates voice chat with the game server and hands the audio work to MicPhoneCenterPlugins.
 * Setup registers three socket handlers. VoiceInfo stores the room and address and registers the
 * mic. The reply to a ToSpeak request starts a timed recording. SpeakUser records who is talking
 * and starts receiving when it is someone else. Update must run each frame: it re-registers every
 * 30 seconds while nobody is talking, then ticks the plugin. Most calls act only when
 * MicPhoneCenterPlugins.isUsePluginsAudio is set.
 */
using UnityEngine;
using System;

public class MicPhoneManager : SingletonBase<MicPhoneManager>
{
    private const float HEART_TIME_GAP = 30;

    public string TalkingPlayerName = string.Empty;
    public bool isLiving;
    public bool isRecording;
    public bool isRecord;
    public float OverTime;
    public ulong TalkingPlayerID;
    public UInt32 IsBaned;
    /// <summary>
    /// Starting at -10 makes the first heartbeat fire once Time.time passes 20, e.g. at 20.5 the
    /// gap is 20.5 - (-10) = 30.5 &gt; 30.
    /// </summary>
    private float heartTime = -10;
    private float complength;
    private float decomplength;
    public uint RoomId;

    /// <summary>
    /// True until the time set from the latest SpeakUser message; Clear sets OverTime to 0, which
    /// makes it false.
    /// </summary>
    public bool isTalking { get { return Time.time < OverTime; } }

    public static bool isOpenMic = true;

    private Action<int> OnSpeakOk;

    private bool isNetRegisterSpeak = false;

    private bool isRegisterUdp = false;

    private bool isRegisted = false;

    private bool isliveDelay = false;

    private bool isLivePlayingStart = false;
    private bool isLivePlayingState = false;

    /// <summary>
    /// Compared with SpeakUser IDs to pick out the local player; it holds 6666666 until SetIP
    /// copies LoginManager.playerId.
    /// </summary>
    private ulong playerId = 6666666;

    /// <summary>
    /// ipport is forwarded as "ipport|playerId", and nothing happens unless plugin audio is on and
    /// the microphone is shown.
    /// </summary>
    public void SetIP(string ipport)
    {
        if (MicPhoneCenterPlugins.isUsePluginsAudio && Global.IsShowMicphone)
            {
                playerId = LoginManager.playerId;

                MicPhoneCenterPlugins.Instance.SetUDPIP(ipport + "|" + playerId);

            return;
        }
        
    }


    #region 网络层
    /// <summary>
    /// Must run before server voice messages arrive, since the handlers are added here; Clear
    /// removes them.
    /// </summary>
    public void Setup()
    {MicPhoneCenterPlugins.Instance.Setup();
        AddCmdListener();
    }

    /// <summary>
    /// 添加命令监听
    /// </summary>
    private void AddCmdListener()
    {

        SocketManager.AddCmdListener(usercmd.MsgType.VoiceInfo, OnGetVoiceInfo);
        SocketManager.AddCmdListener(usercmd.MsgType.ToSpeak, OnToSpeak);
        SocketManager.AddCmdListener(usercmd.MsgType.SpeakUser, OnRetSpeakUser);

    }

    /// <summary>
    /// 取消命令监听
    /// </summary>
    private void RemoveCmdListener()
    {

        SocketManager.RemoveCmdListener(usercmd.MsgType.VoiceInfo, OnGetVoiceInfo);
        SocketManager.RemoveCmdListener(usercmd.MsgType.ToSpeak, OnToSpeak);
        SocketManager.RemoveCmdListener(usercmd.MsgType.SpeakUser, OnRetSpeakUser);

    }

    /// <summary>
    /// 获取语音信息
    /// </summary>
    /// <param name="evt"></param>
    private void OnGetVoiceInfo(BaseEvent evt)
    {
        SocketEvent e = (SocketEvent)evt;
        var data = e.GetData<usercmd.RetVoiceInfo>();
        RoomId = data.RoomId;
        SetIP(data.Address);
        
        RegisterMic();
        Log.P("OnGetVoiceInfo");
    }

    /// <summary>
    /// 说话返回
    /// </summary>
    /// <param name="evt"></param>
    private void OnToSpeak(BaseEvent evt)
    {
        SocketEvent e = (SocketEvent)evt;
        var data = e.GetData<usercmd.RetToSpeak>();
        Log.P("RetToSpeak");
        Log.P("RetCode:" + data.RetCode);
        // A nonzero RetCode leaves OnSpeakOk in place, so a later successful reply still reaches
        // it.
        if (data.RetCode == 0)
        {
            if (OnSpeakOk != null)
            {
                OnSpeakOk((int)data.Time);
                // Cleared after one call so the callback fires once per request.
                OnSpeakOk = null;
            }
            Log.P("StartRecordMic:" + data.Time);
            StartRecordMic(data.Time);


            if (MicPhoneCenterPlugins.isUsePluginsAudio)
            {
                MicPhoneCenterPlugins.Instance.StartSendNetSpeak();
            }

        }

    }

    /// <summary>
    /// 返回说话的玩家
    /// </summary>
    /// <param name="evt"></param>
    private void OnRetSpeakUser(BaseEvent evt)
    {
        SocketEvent e = (SocketEvent)evt;
        var data = e.GetData<usercmd.RetSpeakUser>();
        Log.P("RetSpeakUser");
        TalkingPlayerID = data.ID;
        TalkingPlayerName = data.Name;
        IsBaned = data.IsBaned;

        // Messages about the local player only update the fields above; OverTime and receiving are
        // left alone.
        if (data.ID != playerId)
        {

            // NeedTm sets how long isTalking stays true, while TotalTm becomes the countdown
            // passed to the plugin.
            OverTime = Time.time + data.NeedTm;

            if (MicPhoneCenterPlugins.isUsePluginsAudio)
            {
                Log.P("RetSpeakUserTime:" + data.TotalTm);
                MicPhoneCenterPlugins.Instance.StartReciveNetSpeak(data.TotalTm);

            }
        }
    }
	#endregion
	#region 发话请求
    /// <summary>
    /// 请求说话
    /// </summary>
    public void ToSpeak(Action<int> onSpeakOk)
    {
        Log.P("ToSpeak");
        // A second ToSpeak before the reply replaces the earlier callback.
        OnSpeakOk = onSpeakOk;
        SocketManager.Send<usercmd.ReqToSpeak>(usercmd.MsgType.ToSpeak,
        new usercmd.ReqToSpeak());
    }
	#endregion
    public void Update()
    {
        // With the microphone hidden, neither the heartbeat nor the plugin's timers advance.
        if (!Global.IsShowMicphone)
        {
            return;
        }
        // While someone is talking, heartTime is not updated, so the check repeats every frame and
        // fires on the first frame after talking ends.
        if (Time.time - heartTime > HEART_TIME_GAP)
        {
            if (!isTalking)
            {
                heartTime = Time.time;
                RegisterMic();
            }
        }
        MicPhoneCenterPlugins.Instance.Update();
    }

    #region 基础
    public void StartLive()
    {
        if (MicPhoneCenterPlugins.isUsePluginsAudio)
        {
            // Plugin mode checks the plugin's own isLiving, not the field on this class.
            if (MicPhoneCenterPlugins.Instance.isLiving) { return; }

            MicPhoneCenterPlugins.Instance.StartLive();
        }

        else
        {
            if (isLiving) { return; }

            isLiving = true;
            StartRecordMic(0);
        }
        
    }

    public void StopLive()
    {
        if (MicPhoneCenterPlugins.isUsePluginsAudio)
        {
            if (!MicPhoneCenterPlugins.Instance.isLiving) { return; }

            MicPhoneCenterPlugins.Instance.StopLive();
        }

        else
        {
            if (!isLiving) { return; }

            isLiving = false;
        }
        

    }

    /// <summary>
    /// Outside plugin mode this does nothing.
    /// </summary>
    public void StartRecordMic(uint time)
    {
        
        if (MicPhoneCenterPlugins.isUsePluginsAudio)
        {
            MicPhoneCenterPlugins.Instance.StartRecordMic(time);
            return;
        }

    }

    public void StartLiveAudClip()
    {
        isLivePlayingStart = true;
        isLivePlayingState = true;
    }

    public void StopLiveAudClip()
    {
        isLivePlayingStart = false;
        isLivePlayingState = false;
    }
	#endregion
    public void RegisterMic()
    {
        if (MicPhoneCenterPlugins.isUsePluginsAudio && Global.IsShowMicphone)
        {
            Debug.Log("RegisterMic");
            MicPhoneCenterPlugins.Instance.RegisterMic();
            return;
        }
        
    }

    /// <summary>
    /// Unlike RegisterMic, this does not check Global.IsShowMicphone.
    /// </summary>
    public void DegisterMic()
    {
        if (MicPhoneCenterPlugins.isUsePluginsAudio)
        {
            
                MicPhoneCenterPlugins.Instance.DegisterMic();
            return;
        }
    }

    public void InitUDPAudio()
    {
        if (Global.IsShowMicphone)
        {
            MicPhoneCenterPlugins.Instance.InitUDPAudio();
        }
    }

    /// <summary>
    /// Resets the listeners, the pending callback and the talking and recording state; RoomId and
    /// IsBaned are kept.
    /// </summary>
    public void Clear()
	{
        RemoveCmdListener();
		OnSpeakOk = null;

		OverTime = 0;
		TalkingPlayerID = 0;
        TalkingPlayerName = string.Empty;

        isRecord = false;
        isRecording = false;
        isLiving = false;

    }

}
