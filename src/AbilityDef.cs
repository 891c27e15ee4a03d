/*
 * Reads one ability record from the shared config buffer, one field at a time in a fixed order.
 * Every read moves the buffer forward, so the order must match the file layout exactly, or this
 * record and all later ones are misread. Two packed text fields are split into the summon settings
 * and the release effect.
 */
using UnityEngine;

public class AbilityDef
{
    public uint id = 0;
    public uint motionState = 0;
    public float damageMultiple = 0.0f;
    public float speedUp = 0.0f;
    public float cd = 0.0f;
    public AbilitySummonDef summonUnit = null;
    public float summonRate = 0.0f;
    public float damageRange = 0.0f;
    public float keyTime = 0.0f;
    public float shootRange = 0.0f;
    public uint bulletType = 0;
    public float bulletSpeed = 0.0f;
    public float bulletGravity = 0.0f;
    public uint bulletEffect = 0;
    public uint explodeEffect = 0;
    public uint releaseEffect = 0;
    public uint releaseEffectCount = 0;
    public void Read(ByteArray buf)
    {
        id = buf.ReadUnsignedInt();
        motionState = buf.ReadUnsignedInt();
        damageMultiple = buf.ReadFloat();
        // Stored in the file as an unsigned integer and widened to float.
        speedUp = (float)buf.ReadUnsignedInt();
        cd = buf.ReadFloat();
        summonUnit = new AbilitySummonDef();
        // A fixed 32-byte text field holding the summon settings, which AbilitySummonDef parses.
        summonUnit.Parse(buf.ReadUTFByte(32));
        summonRate = buf.ReadFloat();
        damageRange = buf.ReadFloat();
        keyTime = buf.ReadFloat();
        shootRange = buf.ReadFloat();
        // In the file, the bullet speed and gravity floats come before bulletType, which differs
        // from the order in which the fields are declared.
        bulletSpeed = buf.ReadFloat();
        bulletGravity = buf.ReadFloat();
        bulletType = buf.ReadUnsignedInt();
        bulletEffect = buf.ReadUnsignedInt();
        explodeEffect = buf.ReadUnsignedInt();
        // A 16-byte "effect:count" field. For example, "12:3" gives releaseEffect 12 and
        // releaseEffectCount 3. Without a colon, both stay 0, and a part that is not a number
        // throws FormatException.
        string effect = buf.ReadUTFByte(16);
        string[] effectDef = effect.Split(':');
        if (effectDef.Length > 1)
        {
            releaseEffect = uint.Parse(effectDef[0]);
            releaseEffectCount = uint.Parse(effectDef[1]);
        }
    }
}

/// <summary>
/// Summon settings unpacked from a comma-separated text field.
/// </summary>
public class AbilitySummonDef
{
    private uint _count = 0;
    private uint _times = 0;
    private uint _npcDefID = 0;
    public void Parse(string data)
    {
        // The expected format is "count,times,npcDefID". For example, "2,3,1001" gives Count 2,
        // Times 3 and NpcDefID 1001. With fewer than three parts, all three stay 0.
        string[] parts = data.Split(',');
        if (parts.Length >= 3)
        {
            _count = uint.Parse(parts[0]);
            _times = uint.Parse(parts[1]);
            _npcDefID = uint.Parse(parts[2]);
        }
    }

    public uint NpcDefID
    {
        get { return _npcDefID; }
    }

    public uint Count
    {
        get { return _count; }
    }

    public uint Times
    {
        get { return _times; }
    }
}
