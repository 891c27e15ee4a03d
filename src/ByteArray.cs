/*
 * Growable byte buffer, little-endian throughout. Writes append at the end and leave the read
 * position alone; reads advance from the start and throw EndOfStreamException past the end.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

public class ByteArray
{
    private List<byte> _data = new List<byte>();
    private int _position;

    /// <summary>
    /// A copy of the whole content.
    /// </summary>
    public byte[] Bytes
    {
        get { return _data.ToArray(); }
    }

    public ByteArray Clone()
    {
        ByteArray copy = new ByteArray();
        copy._data.AddRange(_data);
        copy._position = _position;
        return copy;
    }

    /// <summary>
    /// Appends length bytes of bytes from offset; length 0 means all of them after offset.
    /// </summary>
    public void WriteBytes(byte[] bytes, int offset = 0, int length = 0)
    {
        if (length == 0)
        {
            length = bytes.Length - offset;
        }
        _data.AddRange(new ArraySegment<byte>(bytes, offset, length));
    }

    public void WriteUnsignedByte(uint value)
    {
        _data.Add((byte)value);
    }

    public void WriteUnsignedShort(uint value)
    {
        _data.Add((byte)value);
        _data.Add((byte)(value >> 8));
    }

    public uint ReadUnsignedByte()
    {
        return Read(1)[0];
    }

    public ushort ReadUnsignedShort()
    {
        return BinaryPrimitives.ReadUInt16LittleEndian(Read(2));
    }

    public uint ReadUnsignedInt()
    {
        return BinaryPrimitives.ReadUInt32LittleEndian(Read(4));
    }

    public float ReadFloat()
    {
        return BinaryPrimitives.ReadSingleLittleEndian(Read(4));
    }

    /// <summary>
    /// Copies the next length bytes into dest from index 0.
    /// </summary>
    public void ReadBytes(byte[] dest, int length)
    {
        Array.Copy(Read(length), dest, length);
    }

    /// <summary>
    /// Reads a fixed field of len bytes as UTF-8 text, ending at the first NUL of its padding.
    /// </summary>
    public string ReadUTFByte(int len)
    {
        byte[] bytes = Read(len);
        int end = Array.IndexOf(bytes, (byte)0);
        return Encoding.UTF8.GetString(bytes, 0, end < 0 ? len : end);
    }

    /// <summary>
    /// Replaces the content with its zlib-inflated form and reads again from the start.
    /// </summary>
    public void UnCompress()
    {
        MemoryStream output = new MemoryStream();
        using (ZLibStream zlib = new ZLibStream(new MemoryStream(_data.ToArray()), CompressionMode.Decompress))
        {
            zlib.CopyTo(output);
        }
        _data = new List<byte>(output.ToArray());
        _position = 0;
    }

    private byte[] Read(int count)
    {
        if (count < 0 || _position + count > _data.Count)
        {
            throw new EndOfStreamException();
        }
        byte[] bytes = _data.GetRange(_position, count).ToArray();
        _position += count;
        return bytes;
    }
}
