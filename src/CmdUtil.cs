/*
 * Builds and parses a framed binary package: a 3-byte little-endian length, a 1-byte compression
 * flag, a 2-byte command and a protobuf body. GetPackage writes the frame with the flag set to 0.
 * Both ParseCmd overloads read the same header and GZip-decompress the body when the flag is 1.
 * One overload deserializes the body straight into T; the other returns the command with the body
 * as a stream. The length counts the 2 command bytes plus the body, so a command with no body
 * carries length 2.
 */
using System.IO;
using ProtoBuf;
using System;

public static class CmdUtil
{
    public static ByteArray GetPackage(int type, uint serverTime, Byte[] body)
    {
        ByteArray package = new ByteArray();

        // Starts at 2 to cover the command field alone; a 10-byte body gives 12, written as the
        // bytes 12, 0, 0.
        uint bodyLength = 2;
        if (body != null)
        {
            bodyLength = (uint)(body.Length + 2);   //预留命令长度 short
        }
        // Splits the length low byte first into three bytes, so only values below 2^24 can be
        // carried.
        byte b1 = (byte)bodyLength;
        byte b2 = (byte)(bodyLength >> 8);
        byte b3 = (byte)(bodyLength >> 16);
        package.WriteUnsignedByte(b1);
        package.WriteUnsignedByte(b2);
        package.WriteUnsignedByte(b3);
        package.WriteUnsignedByte(0);
        package.WriteUnsignedShort((uint)type);

        if (body != null)
        {
            package.WriteBytes(body);
        }
        return package;
    }

    public static T ParseCmd<T>(byte[] bytes)
    {
        ByteArray byteArr = new ByteArray();
        byteArr.WriteBytes(bytes, 0);
        uint b1 = byteArr.ReadUnsignedByte();
        uint b2 = byteArr.ReadUnsignedByte();
        uint b3 = byteArr.ReadUnsignedByte();
        // Reassembles the 24-bit length low byte first; the bytes 12, 0, 0 give 12.
        uint length = b1 | b2 << 8 | b3 << 16;
        bool compressed = byteArr.ReadUnsignedByte() == 1;
        uint cmd = byteArr.ReadUnsignedShort();

        // The 6 header bytes are taken off what remains for the payload, and the long casts stop
        // the unsigned subtractions from wrapping. Example: an 18-byte array with length 12 has a
        // 10-byte payload, which fits in the 12 bytes left.
        if (length < 2 || (long)length - 2 > (long)bytes.Length - 6)
        {
            throw new InvalidDataException("Invalid package length: " + length);
        }

        byte[] buffer = new byte[length - 2];
        byteArr.ReadBytes(buffer, buffer.Length);

        if (compressed)
        {
            buffer = GZipFileUtil.Uncompress(buffer);
        }

        MemoryStream ms = new MemoryStream();
        ms.Write(buffer, 0, buffer.Length);
        // Rewinds the stream, because Write leaves the position at the end and deserializing from
        // there would read nothing.
        ms.Position = 0;
        return Serializer.Deserialize<T>(ms);
    }

    /// <summary>
    /// Reads one package from wherever byteArr's read position currently is.
    /// </summary>
    public static ReceivePackage ParseCmd(ByteArray byteArr)
    {
        uint b1 = byteArr.ReadUnsignedByte();
        uint b2 = byteArr.ReadUnsignedByte();
        uint b3 = byteArr.ReadUnsignedByte();
        uint length = b1 | b2 << 8 | b3 << 16;
        bool compressed = byteArr.ReadUnsignedByte() == 1;
        uint cmd = byteArr.ReadUnsignedShort();

        if (length < 2)
        {
            throw new InvalidDataException("Invalid package length: " + length);
        }

        // Exactly 2 means the package holds only the command, so it is returned with a null
        // stream.
        if (length == 2)
        {
            return new ReceivePackage((int)cmd,null);
        }

        byte[] buffer = new byte[length - 2];               // 预留2个字节length

        byteArr.ReadBytes(buffer, buffer.Length);

        if (compressed)
        {
            buffer = GZipFileUtil.Uncompress(buffer);   
        }

        MemoryStream ms = new MemoryStream();
        ms.Write(buffer, 0, buffer.Length);
        ms.Position = 0;

        return new ReceivePackage((int)cmd, ms);
    }
}
