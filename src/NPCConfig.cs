/*
 * Builds the unit table from a compressed binary blob. After waiting one frame, it decompresses
 * the data, reads a count and then that many NPCDef records, keeping those with non-zero IDs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NPCConfig : IConfig
{
    public Dictionary<uint, NPCDef> NpcDic;
    public IEnumerator Parse(byte[] bytes)
    {
        yield return null;
        NpcDic = new Dictionary<uint, NPCDef>();
        ByteArray byteArr = new ByteArray();
        byteArr.WriteBytes(bytes);
        byteArr.UnCompress();
        uint len = byteArr.ReadUnsignedInt();
        for (uint i = 0; i < len; i++)
        {
            NPCDef npcDef = new NPCDef();
            npcDef.Read(byteArr);
            if (npcDef.id != 0)
            {
                // A repeated ID throws here and ends the parse. GetNpcDef throws
                // KeyNotFoundException for IDs that are not loaded.
                NpcDic.Add(npcDef.id, npcDef);
            }
        }
    }

    public NPCDef GetNpcDef(uint id)
    {
        return NpcDic[id];
    }
}
