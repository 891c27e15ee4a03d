/*
 * Reads values in sequence from a received byte array, moving mOffset past each one, so callers
 * must read fields in the exact order they were written. Numbers use BitConverter's machine byte
 * order, and reading past the end of the buffer throws.
 */
using System.Text;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// P2P流
/// </summary>
public class P2PReadStream
{
    byte[] mBuffer;
    int mOffset;

    public P2PReadStream(byte[] buffer)
    {
        mBuffer = buffer;
    }

    /// <summary>
    /// Returns the whole buffer length, not what remains after mOffset.
    /// </summary>
    public int GetLength()
    {
        if (mBuffer == null)
        {
            return 0;
        }
        return mBuffer.Length;
    }

    public byte ReadProtocal()
    {
        return ReadByte();
    }

    public byte ReadByte()
    {
        byte value = mBuffer[mOffset];
        mOffset++;
        return value;
    }

    public int ReadInt()
    {
        int value = BitConverter.ToInt32(mBuffer, mOffset);
        mOffset += 4;
        return value;
    }

    public ulong ReadULong()
    {
        ulong value = BitConverter.ToUInt64(mBuffer, mOffset);
        mOffset += 8;
        return value;
    }

    public bool ReadBool()
    {
        // Reads one byte; any nonzero value reads as true.
        bool value = BitConverter.ToBoolean(mBuffer, mOffset);
        mOffset ++;
        return value;
    }

    public float ReadFloat()
    {
        float value = BitConverter.ToSingle(mBuffer, mOffset);
        mOffset += 4;
        return value;
    }

    public string ReadString()
    {
        int length = ReadInt();
        string str = Encoding.UTF8.GetString(mBuffer, mOffset, length);
        mOffset += length;
        return str;
    }

    public byte[] ReadBytes()
    {
        int size = ReadInt();
        //优先取用剩余内存
        size = Mathf.Clamp(size, 0, mBuffer.Length - mOffset);
        byte[] data = new byte[size];
        Array.Copy(mBuffer, mOffset, data, 0, size);
        mOffset += size;
        return data;
    }

    public List<int> ReadIntList()
    {
        int count = ReadInt();
        //每个int占4字节，数量不超过剩余内存
        count = Mathf.Clamp(count, 0, (mBuffer.Length - mOffset) / 4);
        List<int> list = new List<int>(count);

        for (int i = 0; i < count; i++)
        {
            list.Add(ReadInt());
        }

        return list;
    }

    public T ReadData<T>() where T : P2PStreamData, new()
    {
        T data = new T();
        data.Read(this);
        return data;
    }

    public List<T> ReadDataList<T>() where T : P2PStreamData, new()
    {
        int count = ReadInt();
        // The clamp only limits the starting capacity; the loop still reads count items, each
        // through ReadData.
        List<T> list = new List<T>(Mathf.Clamp(count, 0, mBuffer.Length - mOffset));

        for (int i = 0; i < count; i++)
        {
            list.Add(ReadData<T>());
        }

        return list;
    }

    public Vector3 ReadVector3()
    {
        Vector3 vec;
        // Components are read in x, y, z order, 12 bytes in all.
        vec.x = ReadFloat();
        vec.y = ReadFloat();
        vec.z = ReadFloat();
        return vec;
    }

}
