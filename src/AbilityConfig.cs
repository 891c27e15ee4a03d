/*
 * Builds the ability table from a compressed binary blob. After waiting one frame, it decompresses
 * the bytes, reads a record count and then reads that many AbilityDef records in a row. Records
 * with ID 0 are skipped.
 */
using System.Collections;
using System.Collections.Generic;

public class AbilityConfig : IConfig
{
    public Dictionary<uint, AbilityDef> AbilityDic;

    public IEnumerator Parse(byte[] bytes)
    {
        yield return null;
        AbilityDic = new Dictionary<uint, AbilityDef>();
        ByteArray byteArr = new ByteArray();
        byteArr.WriteBytes(bytes);
        byteArr.UnCompress();
        uint len = byteArr.ReadUnsignedInt();
        for (uint i = 0; i < len; i++)
        {
            AbilityDef Def = new AbilityDef();
            Def.Read(byteArr);
            if (Def.id != 0)
            {
                // A repeated ID makes Add throw and stops the parse, leaving only the records read
                // so far.
                AbilityDic.Add(Def.id, Def);
            }
        }
    }

    public AbilityDef GetAbilityDef(uint id)
    {
        // An unknown ID throws KeyNotFoundException, and so does any lookup made before parsing
        // has filled the table.
        return AbilityDic[id];
    }
}
