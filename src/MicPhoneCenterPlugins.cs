/*
 * Drives a native Android voice plugin while keeping the recording timers on the Unity side.
 * Nearly every public method looks up the current activity through com.unity3d.player.UnityPlayer
 * and calls the Java method of the same name, skipping the call when no activity comes back.
 * Update must be ticked each frame, which MicPhoneManager.Update does. It counts down a timed
 * recording, refreshes RecordVolume, ends a received speech when its time runs out and starts the
 * native recorder half a second after StartRecordMic. The recording and receiving countdowns share
 * the leftTime field.
 */
using UnityEngine;

public class MicPhoneCenterPlugins : SingletonBase<MicPhoneCenterPlugins>
{
    public static int RTime = 7;

    /// <summary>
    /// This is static so MicPhoneManager and P2PWorkUpdate can choose plugin or managed audio
    /// without an instance; Setup forces it to true.
    /// </summary>
    public static bool isUsePluginsAudio = true;
    public static bool isUseNoMicNew = true;

    private bool isFadeMusic = false;
    private bool isBeginDelay = false;
    private bool isReciveSoundBuffer = false;

    private bool isSendSoundBuffer = false;

    private bool isNetStartSendSpeak = false;
    private bool isNetStartReciveSpeak = false;

    public bool isLiving { get; private set; }
    public bool isRecording { get; private set; }
    public bool isRecord { get; private set; }

    private string IPStr = string.Empty;

    public float leftTime { get; private set; }

    public float duatTime = 0.2f;

    public float RecordVolume { get; private set; }

    /// <summary>
    /// Delay before StartMicRecoder is called once recording is armed; Update resets it to 0.5
    /// after firing.
    /// </summary>
    private float soundDelayTime = 0.5f;

    /// <summary>
    /// Not reassigned in this class, so ShieldSpeakMic and BackShieldSpeakMic send 6666666 as the
    /// first part, e.g. _userID 42 gives "6666666|42".
    /// </summary>
    private ulong playerId = 6666666;

    /// <summary>
    /// This is read when the singleton is constructed, so MicPhoneManager must exist by then.
    /// RegisterMic and DegisterMic rebuild it to pick up a later RoomId; for example, RoomId 12
    /// gives "12|1|1".
    /// </summary>
    private string roomid = MicPhoneManager.Instance.RoomId + "|1|1";

	#region 麦克风-性能方案2

	public void Setup()
    {
        isUsePluginsAudio = true;
        Init();
        RefreshIOSMicModel();

    }

    /// <summary>
    /// Resets only isRecord and leftTime; isRecording, isLiving, the timers and a pending start
    /// delay keep their values.
    /// </summary>
    public void Init()
    {
        //外部强行初始化的时候 清除所有数据
        isRecord = false;
        leftTime = 0;
    }


    public void StartLive()
    {
        isLiving = true;
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                jo.Call("StartLive");
            }
        }
        // With time 0 this only arms the delayed StartMicRecoder, and only when no recording is
        // already armed.
        StartRecordMic(0);
    }

    public void StopLive()
    {
        isLiving = false;
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                jo.Call("StopLive");
            }
        }
        // Clears isRecord and stops the native recorder at once, which also halts the record
        // countdown in Update.
        EndRecordMic();
    }

    /// <summary>
    /// A positive time starts a timed recording. Live mode is stopped first, and StopLive also
    /// clears isRecord, so the second block then re-arms with the new time. A zero time skips the
    /// first block. Example: StartRecordMic(7) while idle sets isRecording and leftTime 7, stops
    /// live mode, then arms a 0.5 s delay before the native recorder starts.
    /// </summary>
    public void StartRecordMic(uint time)
    {
        if (!isRecording && time > 0)
        {
            isRecording = true;
            leftTime = time;
            StopLive();
        }
        if (!isRecord)
        {
            isRecord = true;
            leftTime = time;
            isBeginDelay = true;
            soundDelayTime = 0.5f;
        }
    }

    public void EndRecordMic()
    {
        isRecord = false;
        StopMicRecoder();
    }

    public void Update()
    {
        if (isRecord)
        {
            if (isRecording)
            {
                // The countdown ends one frame after leftTime drops below zero; returning here
                // skips the fade and delay checks for that frame.
                if (leftTime < 0)
                {
                    isRecording = false;
                    EndRecordMic();
                    return;
                }
                leftTime -= Time.deltaTime;
            }

            if (duatTime < 0)
            {

                duatTime = 0.1f;
                // RecordVolume is a random value between 0.3 and 1.0, refreshed about every 0.1 s,
                // not a reading of the microphone level.
                RecordVolume = UnityEngine.Random.RandomRange(0.3f, 1.0f) * 1.0f;

            }
            duatTime -= Time.deltaTime;
        }

        if (isFadeMusic)
        {
            // NoticeStopSpeak is sent once the time given to StartReciveNetSpeak has elapsed.
            if (leftTime < 0)
            {
                isFadeMusic = false;
                NoticeStopSpeak();

                return;
            }
            leftTime -= Time.deltaTime;
        }

        if (isBeginDelay)
        {
            // Fires StartMicRecoder once, soundDelayTime seconds after StartRecordMic armed the
            // delay.
            if (soundDelayTime < 0)
            {
                soundDelayTime = 0.5f;
                isBeginDelay = false;
                StartMicRecoder();
            }
            soundDelayTime -= Time.deltaTime;
        }

    }

    public void SetUDPIP(string param)
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                jo.Call("SetUDPIP", param);
            }
        }
        // Keeps the part before the first '|'. MicPhoneManager.SetIP passes address + "|" +
        // playerId, so only the address is stored.
        IPStr = param.Split('|')[0];

    }

    public void InitUDPAudio()
    {
        Log.P("InitUDPAudio");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                jo.Call("InitUDPAudio");
            }
        }
    }

    public void RegisterMic()
    {
        roomid = MicPhoneManager.Instance.RoomId + "|1|1";
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                jo.Call("RegisterMic", roomid);
            }
        }
    }

    public void DegisterMic()
    {
        roomid = MicPhoneManager.Instance.RoomId + "|1|1";
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                jo.Call("DegisterMic", roomid);
            }
        }

        // isFadeMusic is not cleared here, so a receive countdown that is still running makes
        // Update send NoticeStopSpeak again later.
        NoticeStopSpeak();
    }

    public void StartMicRecoder()
    {
        Log.P("StartMicRecoder+++++++++++++++++++++++++++++++++");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                jo.Call("StartMicRecoder");
            }
        }
    }

    public void StopMicRecoder()
    {
        Log.P("StopMicRecoder+++++++++++++++++++++++++++++++++");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                jo.Call("StopMicRecoder");
            }
        }
    }

    public void NoticeStartSpeak()
    {
        Log.P("NoticeStartSpeak++++++++++++++++++++++++++++++++++");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                jo.Call("NoticeStartSpeak");
            }
        }
    }

    public void NoticeStopSpeak()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                jo.Call("NoticeStopSpeak");
            }
        }
    }

    public void ShieldSpeakMic(ulong _userID)
    {
        string userIDStr = playerId.ToString() + "|" + _userID.ToString();
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                jo.Call("ShieldSpeakMic", userIDStr);
            }
        }
    }

    public void BackShieldSpeakMic(ulong _userID)
    {
        string userIDStr = playerId.ToString() + "|" + _userID.ToString();
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                jo.Call("BackShieldSpeakMic", userIDStr);
            }
        }
    }

    /// <summary>
    /// 检测麦克风的状态0闭关1打开
    /// </summary>
    /// <param name="option"></param>
    public void SetCheckMicOpen(string option)
    {

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        if (jc != null)
        {
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            if (jo != null)
            {
                jo.Call("SetCheckMicOpen", option);
            }
        }
    }

    public void SetRecordModel(string option)
    {
    }

    #endregion

    #region 新麦克风UDP优化
    float waitTime = 5;
    /// <summary>
    /// Starts a timed receive: NoticeStartSpeak goes out now, and Update sends NoticeStopSpeak once
    /// _leftTime seconds pass. The record countdown uses the same leftTime.
    /// </summary>
    public void StartReciveNetSpeak(uint _leftTime)
    {
        isNetStartReciveSpeak = true;
        waitTime = 5;
        isReciveSoundBuffer = false;
        leftTime = _leftTime;
        isFadeMusic = true;
        NoticeStartSpeak();
    }

    /// <summary>
    /// Only resets flags and waitTime; no native call is made here.
    /// </summary>
    public void StartSendNetSpeak()
    {

        isNetStartSendSpeak = true;
        waitTime = 5;
        isSendSoundBuffer = false;
    }
    #endregion

    #region 新麦克风UDP程序动态更换设备型号

	public void RefreshIOSMicModel(){
		
	}

    #endregion

}
