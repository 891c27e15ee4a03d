/*
 * Builds the card-show table from a compressed binary blob. After waiting one frame, it
 * decompresses the data, reads a count and then that many CardShowDef records, keeping those with
 * non-zero IDs.
 */
using System.Collections;
using System.Collections.Generic;

public class CardShowConfig : IConfig
{
    public Dictionary<uint, CardShowDef> Dict;

    public IEnumerator Parse(byte[] bytes)
    {
        yield return null;
        Dict = new Dictionary<uint, CardShowDef>();
        ByteArray byteArr = new ByteArray();
        byteArr.WriteBytes(bytes);
        byteArr.UnCompress();
        uint len = byteArr.ReadUnsignedInt();
        for (uint i = 0; i < len; i++)
        {
            CardShowDef Def = new CardShowDef();
            Def.Read(byteArr);
            if (Def.id != 0)
            {
                // A repeated ID throws here; GetCardShowDef throws for IDs that are not in the
                // table.
                Dict.Add(Def.id, Def);
            }
        }
    }

    public CardShowDef GetCardShowDef(uint id)
    {
        return Dict[id];
    }
}
