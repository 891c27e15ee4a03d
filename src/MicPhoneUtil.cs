using UnityEngine;

public class MicPhoneUtil
{

    public static bool IsMicBug()
    {
        Debuger.Log("系统: " + SystemInfo.operatingSystem);
        Debuger.Log("处理器: " + SystemInfo.processorType);
        Debuger.Log("处理器数量: " + SystemInfo.processorCount);
        Debuger.Log("内存: " + SystemInfo.systemMemorySize);
        Debuger.Log("宽: " + Screen.width + "高: " + Screen.height);
        Debuger.Log("deviceName: " + SystemInfo.deviceName);
        Debuger.Log("deviceModel: " + SystemInfo.deviceModel);

        if (SystemInfo.operatingSystem.IndexOf("4.1.2") != -1)
        {
            if (Screen.width < 1000 || Screen.height < 1000)
            {
                if (SystemInfo.deviceModel.IndexOf("samsung") == -1)
                {
                    return true;
                }
            }
        }

        return false;
    }

    public static float GetVolume(float[] samples)
    {
        float ave = 0;
        int playBytes = 0;
        
        for (playBytes = 0; playBytes < 30 && playBytes < samples.Length; playBytes++)
        {
            if (ave < Mathf.Abs(samples[playBytes]))
            {
                ave = Mathf.Abs(samples[playBytes]);
            }
        }

        return ave;
    }
}
