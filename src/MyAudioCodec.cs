/*
 * Stores 16-bit samples as raw bytes with no compression, two bytes per sample in BitConverter's
 * machine byte order. Both methods ignore BandMode.
 */
using MoPhoGames.USpeak.Codec;
using UnityEngine;

/// <summary>
/// 自定义编码解码
/// </summary>
public class MyAudioCodec : ICodec
{

    public byte[] Encode(short[] data, BandMode mode)
    {
        if (data == null || data.Length == 0)
        {
            // Empty input becomes two zero bytes, which Decode turns into one silent sample.
            return new byte[2];
        }

        byte[] bytes = new byte[data.Length * 2];

        for (int i = 0; i < data.Length; i++)
        {
            byte[] temp = System.BitConverter.GetBytes(data[i]);
            bytes[i * 2] = temp[0];
            bytes[i * 2 + 1] = temp[1];
        }

        return bytes;
    }

    public short[] Decode(byte[] data, BandMode mode)
    {
        // An odd byte count cannot hold whole samples, so one silent sample is returned instead.
        if (data.Length % 2 != 0)
        {
            return new short[1];
        }

        int length = data.Length / 2;

        short[] arr = new short[length];

        for (int i = 0; i < length; i++)
        {
            byte[] temp = new byte[] { data[i * 2], data[i * 2 + 1] };
            arr[i] = System.BitConverter.ToInt16(temp, 0);
        }

        return arr;
    }
}
