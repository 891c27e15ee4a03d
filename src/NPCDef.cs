/*
 * Reads one unit record from the shared config buffer, field by field in an order that must match
 * the file layout. Several packed text fields are parsed into vectors and lists. After reading, it
 * builds propDict, a set of display rows keyed 1 to 13, each pairing a formatted value with a
 * Chinese label. NpcShowInfo converts the target-type code into a readable label.
 */
using System.Collections.Generic;
using UnityEngine;

public class NPCDef
{
    public uint id = 0;
    public string name = "";
    public uint level = 0;
    public uint cost = 0;
    public uint targetType = 0;
    public uint hp = 0;
    public Vector2 hpBarPos;
    public uint damage = 0;
    public uint towerDamage = 0;
    public float attackInterval = 0;
    public float guardRange = 0;
    public uint count = 0;
    public uint deployTime = 0;
    public uint speed = 0;
    public uint quality = 0;
    public uint modelID = 0;
    public uint cardID = 0;
    public uint type = 0;
    public List<Vector2> shootPos = null;
    public Vector2 damagePos;
    public List<uint> abilityIDList = null;
    public string tips = "";
    public uint summonLevel = 0;
    public float summonInterval = 0.0f;
    public string speedLevel = "";
    public string shootRange = "";
    public uint lastTime = 0;
    public float damageRange = 0;
    public uint soldierLevel = 0;
    public float soldierInterval = 0;
    public Dictionary<uint, NpcShowInfo> propDict;
    public void Read(ByteArray buf)
    {
        // Created anew on each Read, because adding the fixed keys 1 to 13 to an existing
        // dictionary would throw.
        propDict = new Dictionary<uint, NpcShowInfo>();

        id = buf.ReadUnsignedInt();
        name = buf.ReadUTFByte(32);
        level = buf.ReadUnsignedInt();
        cost = buf.ReadUnsignedInt();
        targetType = buf.ReadUnsignedInt();
        hp = buf.ReadUnsignedInt();
        hpBarPos = new Vector2();
        // A 16-byte "x,y" field. For example, "0,85" gives (0, 85); with fewer than two parts the
        // position stays (0, 0).
        string hpBar = buf.ReadUTFByte(16);
        string[] hpBarDef = hpBar.Split(',');
        if (hpBarDef.Length > 1)
        {
            hpBarPos.Set(float.Parse(hpBarDef[0]), float.Parse(hpBarDef[1]));
        }
        damage = buf.ReadUnsignedInt();
        towerDamage = buf.ReadUnsignedInt();
        attackInterval = buf.ReadFloat();
        guardRange = buf.ReadFloat();
        count = buf.ReadUnsignedInt();
        deployTime = buf.ReadUnsignedInt();
        speed = buf.ReadUnsignedInt();
        quality = buf.ReadUnsignedInt();
        modelID = buf.ReadUnsignedInt();
        cardID = buf.ReadUnsignedInt();
        type = buf.ReadUnsignedInt();
        shootPos = new List<Vector2>();
        string tempShootPos = buf.ReadUTFByte(64);
        string[] shootPosArr = tempShootPos.Split(';');
        // Positions are "x,y" pairs separated by semicolons. For example, "10,20;-10,20" gives two
        // points. A single pair with no semicolon is ignored and leaves the list empty, and a pair
        // without two numbers throws.
        if (shootPosArr.Length > 1)
        {
            foreach (string pos in shootPosArr)
            {
                string[] dataXy = pos.Split(',');
                Vector2 position = new Vector2(float.Parse(dataXy[0]), float.Parse(dataXy[1]));
                shootPos.Add(position);
            }
        }
        string damageStr = buf.ReadUTFByte(8);
        string[] damageArr = damageStr.Split(',');
        damagePos = new Vector2();
        // Only an exact two-part value is used; anything else leaves damagePos at (0, 0).
        if (damageArr.Length == 2)
        {
            damagePos.Set(float.Parse(damageArr[0]), float.Parse(damageArr[1]));
        }
        abilityIDList = new List<uint>();
        string abilityID = buf.ReadUTFByte(32);
        // Ability IDs are parsed only for records with a non-zero ID. Each comma-separated part
        // must be a number; an empty field gives an empty list.
        if (id > 0)
        {
            string[] abilityIDArr = abilityID.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (string abilityIDStr in abilityIDArr)
            {
                abilityIDList.Add(uint.Parse(abilityIDStr));
            }
        }
        tips = buf.ReadUTFByte(256);
        summonLevel = buf.ReadUnsignedInt();
        summonInterval = buf.ReadFloat();
        speedLevel = buf.ReadUTFByte(16);
        shootRange = buf.ReadUTFByte(8);
        lastTime = buf.ReadUnsignedInt();
        damageRange = buf.ReadFloat();
        soldierLevel = buf.ReadUnsignedInt();
        soldierInterval = buf.ReadFloat();
        propDict.Add(1, new NpcShowInfo(1, hp.ToString(), "生命值"));
        // Damage per second is damage divided by attackInterval, truncated to a whole number. For
        // example, 100 damage at a 1.5 interval shows 66; a zero interval shows 0.
        propDict.Add(2, new NpcShowInfo(2, (attackInterval > 0 ? (uint)(this.damage / attackInterval) : 0).ToString(), "每秒伤害"));
        propDict.Add(3, new NpcShowInfo(3, this.damage.ToString(), "伤害"));
        propDict.Add(4, new NpcShowInfo(4, this.towerDamage.ToString(), "对皇家塔伤害"));
        propDict.Add(5, new NpcShowInfo(5, soldierLevel.ToString(), "召唤兵种等级"));
        propDict.Add(6, new NpcShowInfo(6, this.soldierInterval.ToString(), "出兵间隔"));
        propDict.Add(7, new NpcShowInfo(7, attackInterval.ToString(), "攻击间隔"));
        // Row 8 stores the raw target-type code; NpcShowInfo replaces it with a label.
        propDict.Add(8, new NpcShowInfo(8, targetType.ToString(), "目标类型"));
        propDict.Add(9, new NpcShowInfo(9, speedLevel.ToString(), "移动速度"));
        propDict.Add(10, new NpcShowInfo(10, shootRange.ToString(), "射程"));
        propDict.Add(11, new NpcShowInfo(11, count.ToString(), "数量"));
        propDict.Add(12, new NpcShowInfo(12, lastTime.ToString(), "持续时间"));
        propDict.Add(13, new NpcShowInfo(13, damageRange.ToString(), "范围"));
       
    }
}

/// <summary>
/// One display row of a unit's stats: a row ID, a formatted value and a label.
/// </summary>
public class NpcShowInfo
{
    public uint id;

    public string value;

    public string name;

    public NpcShowInfo(uint _id, string _value, string _name)
    {
        id = _id;
        value = _value;
        name = _name;
        // Only row 8 is remapped. Codes 1, 3 and 7 each get their own label, and any other code
        // gets the same label as code 3.
        if (id == 8)
        {
            switch (value)
            {
                case "1":
                    {
                        value = "建筑";
                        break;
                    }
                case "3":
                    {
                        value = "地面";
                        break;
                    }
                case "7":
                    {
                        value = "陆空兼备";
                        break;
                    }
                default:
                    {
                        value = "地面";
                        break;
                    }
            }
        }
    }
}
