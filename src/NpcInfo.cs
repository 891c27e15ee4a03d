/// <summary>
/// Spawn data for one NPC. Clone copies only id, teamID, the birth grid cell and the def reference,
/// so hp, birth pixel position, serverID, speed and damage start at their defaults in the copy.
/// </summary>
public class NpcInfo
{
    public uint id;
    public int bornGridX;
    public int bornGridY;
    public int teamID;
    public int hp;
    public float bornPX;
    public float bornPY;
    public uint serverID;
    public float speed;
    public float damage;
    public NPCDef def;//数据
    public NpcInfo Clone()
    {
        NpcInfo info = new NpcInfo();
        info.id = this.id;
        info.teamID = this.teamID;
        info.bornGridX = this.bornGridX;
        info.bornGridY = this.bornGridY;
        info.def = this.def;
        return info;
    }
}
