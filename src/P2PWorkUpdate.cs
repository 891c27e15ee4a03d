/*
 * Unity component that sets up the voice transport and receives parsed protocol messages. Init and
 * Update choose between the native plugin path and the managed P2PManager socket based on
 * MicPhoneCenterPlugins.isUsePluginsAudio. Only the managed path needs Update to drain queued
 * packets and OnDestroy to close the socket.
 */
using UnityEngine;

public class P2PWorkUpdate : MonoBehaviour
{
    public static P2PWorkUpdate instance { get; private set; }

    private void Awake()
    {
        // The last component to wake becomes the instance that P2PMessageManager hands messages
        // to.
        instance = this;
    }

    public void Init()
    {
        if (MicPhoneCenterPlugins.isUsePluginsAudio)
        {
            MicPhoneCenterPlugins.Instance.InitUDPAudio();
        }
        else
        {
            P2PManager.Instance.Init();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!MicPhoneCenterPlugins.isUsePluginsAudio)
        {
            P2PManager.Instance.Update();
        }

    }

    public void Handle(byte protocal, P2PReadStream stream)
    {
        Debuger.Log("收到语音协议：" + protocal);
        // Every known protocol is accepted with no further action; only an unknown number logs an
        // error.
        switch (protocal)
        {
            case (byte)(P2PWorkManager.Protocal.mic_task):
                break;
            case (byte)P2PWorkManager.Protocal.show_audio_log:
                break;
            case (byte)P2PWorkManager.Protocal.show_audio_ep_log:
                break;
            case (byte)P2PWorkManager.Protocal.show_mc_address:
                break;
            case (byte)P2PWorkManager.Protocal.show_mic_voice://声音大小
                break;
            default:
                Debuger.LogError("未知协议号:" + protocal);
                break;

        }
    }

    public void OnDestroy()
    {
        if (!MicPhoneCenterPlugins.isUsePluginsAudio)
        {
            P2PManager.Instance.StopListen();
        }
    }
}
