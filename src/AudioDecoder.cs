/*
 * Converts float audio samples to compressed bytes and back. CompressAudioData scales samples to
 * 16-bit shorts, encodes them with the chosen ICodec and gzips the result through GZipFileUtil.
 * DecompressAudioData runs the same steps in reverse. Create picks the codec and band mode pair.
 * The data and tmp lists are static, so every instance reuses the same two buffers and clears them
 * at the start of each call.
 */
using System.Collections.Generic;
using System.Linq;
using MoPhoGames.USpeak.Codec;
using UnityEngine;

public class AudioDecoder {

    public ICodec Codec;
    public BandMode Mode = BandMode.Narrow;

    static List<byte> data = new List<byte>();

    static List<short> tmp = new List<short>();
    /// <summary>
    /// When isNew is true this selects SpeexCodec in Narrow mode; otherwise it selects the raw-PCM
    /// MyAudioCodec with BandMode.Lower.
    /// </summary>
    public static AudioDecoder Create(bool isNew)
    {
        if (isNew)
        {
            return new AudioDecoder
            {
                Codec = new SpeexCodec(),
                Mode = BandMode.Narrow,
            };
        }
        else
        {
            return new AudioDecoder
            {
                Codec = new MyAudioCodec(),
                Mode = BandMode.Lower,
            };
        }
    }

    public byte[] CompressAudioData(float[] samples)
    {
        data.Clear();
        short[] rawArray = FloatsToShorts(samples);

        byte[] tempData = Codec.Encode(rawArray, Mode);

        data.AddRange(tempData);

        return zip(data.ToArray());
    }

    public float[] DecompressAudioData(byte[] data)
    {
        if (data == null || data.Length == 0)
        {
            // An empty or null input yields one silent sample rather than an empty array.
            return new float[1];
        }

        byte[] uncompress = unzip(data);
        short[] newShort = Codec.Decode(uncompress, Mode);

        tmp.Clear();
        tmp.AddRange(newShort);
        return ShortsToFloats(tmp.ToArray());
    }

    private static byte[] zip(byte[] datas)
    {
        return GZipFileUtil.Compress(datas);
    }

    private static byte[] unzip(byte[] datas)
    {
        return GZipFileUtil.Uncompress(datas);
    }

    private static short[] FloatsToShorts(float[] samples)
    {
        short[] shorts = new short[samples.Length];

        for (int i = 0; i < samples.Length; i++)
        {
            // Samples are expected in -1..1, and the cast truncates toward zero, so 0.5 becomes
            // 16383.
            shorts[i] = (short)(samples[i] * short.MaxValue);
        }

        return shorts;
    }

    // Converts array of shorts to float samples
    private static float[] ShortsToFloats(short[] data)
    {
        float[] floats = new float[data.Length];

        for (int i = 0; i < floats.Length; i++)
        {
            // Dividing by 32767 lets -32768 reach about -1.00003, which the clamp pulls back to
            // -1.
            floats[i] = Mathf.Clamp(data[i] / (float)short.MaxValue, -1.0f, 1.0f);
        }

        return floats;
    }
}
