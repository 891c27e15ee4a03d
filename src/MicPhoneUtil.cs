/*
 * Device checks for the microphone. IsMicBug logs system details and flags one class of device,
 * and GetVolume returns a rough level from an audio buffer.
 */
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

        // True only when the OS string contains "4.1.2", either screen side is under 1000 pixels,
        // and the model name lacks lowercase "samsung".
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
        float peak = 0;
        int i = 0;
        
        // Only the first 30 samples count; e.g. [0.1, -0.6, 0.3] gives 0.6, and an empty array
        // gives 0.
        for (i = 0; i < 30 && i < samples.Length; i++)
        {
            if (peak < Mathf.Abs(samples[i]))
            {
                peak = Mathf.Abs(samples[i]);
            }
        }

        return peak;
    }
}
