/*
 * Builds a binary message in a MemoryStream: a protocol byte is written first through
 * WriteProtocal, other values are appended in call order, and GetBytes returns the result. Numbers
 * go through BitConverter, so byte order follows the machine; strings, byte arrays and lists carry
 * a four-byte int count before their contents.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using UnityEngine;

public class P2PWriteStream
{
    /// <summary>
    /// Parsing all-ones hex as an Int32 gives -1.
    /// </summary>
    public static readonly int NOT_IMPORTANT = Int32.Parse("ffffffff", System.Globalization.NumberStyles.AllowHexSpecifier);
    private int mImportantMessageId = NOT_IMPORTANT;
    /// <summary>
    /// 0 marks "no protocol written", so a protocol number of 0 cannot be told apart from a missing
    /// one.
    /// </summary>
    private byte mProtocal = 0;
    private MemoryStream mStream = new MemoryStream();

    public void WriteProtocal(byte x)
    {
        if (mProtocal != 0)
        {
            Debuger.LogError("重复写入协议号");
        }
        mProtocal = x;
        WriteByte(x);
    }

    public int GetProtocal()
    {
        if (mProtocal == 0)
        {
            Debuger.LogError("没有写入协议号");
        }
        return mProtocal;
    }
    
    public int GetImportantMessageId()
    {
        return mImportantMessageId;
    }

    public void WriteByte(byte x)
    {
        mStream.WriteByte(x);
    }

    public void WriteInt(int x)
    {
        byte[] bytes = BitConverter.GetBytes(x);
        mStream.Write(bytes, 0, bytes.Length);
    }

    public void WriteUInt(uint x)
    {
        byte[] bytes = BitConverter.GetBytes(x);
        mStream.Write(bytes, 0, bytes.Length);
    }

    public void WriteULong(ulong x)
    {
        byte[] bytes = BitConverter.GetBytes(x);
        mStream.Write(bytes, 0, bytes.Length);
    }

    public void WriteBool(bool b)
    {
        // BitConverter writes a bool as a single byte.
        byte[] bytes = BitConverter.GetBytes(b);
        mStream.Write(bytes, 0, bytes.Length);
    }

    public void WriteFloat(float x)
    {
        byte[] bytes = BitConverter.GetBytes(x);
        mStream.Write(bytes, 0, bytes.Length);
    }

    public void WriteString(string x)
    {
        // The prefix is the UTF-8 byte count, not the character count: "ab" writes 4 + 2 bytes.
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(x);
        WriteInt(bytes.Length);
        mStream.Write(bytes, 0, bytes.Length);
    }

    public void WriteIntList(List<int> list)
    {
        WriteInt(list.Count);
        foreach (int i in list)
        {
            WriteInt(i);
        }
    }

    public void WriteBytes(byte[] bytes)
    {
        WriteInt(bytes.Length);
        mStream.Write(bytes, 0, bytes.Length);
    }

    public void WriteData(P2PStreamData data)
    {
        // Each P2PStreamData writes its own fields back into this same stream.
        data.Write(this);
    }

    public void WriteDataList<T>(List<T> list) where T : P2PStreamData
    {
        WriteInt(list.Count);
        foreach (T item in list)
        {
            WriteData(item);
        }
    }

    public void WriteVector3(Vector3 v)
    {
        // Written as three four-byte floats in x, y, z order.
        WriteFloat(v.x);
        WriteFloat(v.y);
        WriteFloat(v.z);
    }

    public byte[] GetBytes()
    {
        if (mProtocal == 0)
        {
            // A missing protocol is only logged; the bytes are returned anyway.
            Debuger.LogError("没有写入协议号");
        }
        return mStream.ToArray();
    }
}
