/*
 * Reads one card-show record: a numeric ID followed by two fixed 32-byte text fields, name and
 * show.
 */
using UnityEngine;

public class CardShowDef
{
    public uint id = 0;
    public string name = "";
    public string show = "";
    public void Read(ByteArray buf)
    {
        id = buf.ReadUnsignedInt();
        name = buf.ReadUTFByte(32);
        show = buf.ReadUTFByte(32);
    }
}
