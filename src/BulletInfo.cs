/*
 * Plain data for one bullet. Clear drops the NPC and definition references but leaves positions,
 * team, height and url as they were.
 */
using UnityEngine;

/// <summary>
/// 子弹信息
/// </summary>
public class BulletInfo
{
    public Vector2 bornPos;
    public NPC taret;
    public Vector2 targetPos;
    public int teamID;
    public NPCDef ownerDef;
    public AbilityDef abilityDef;
    //为了显示系统，可不使用
    public float height;
    //资源地址
    public string url;

    public BulletInfo()
    {

    }

    public void Clear()
    {
        taret = null;
        ownerDef = null;
        abilityDef = null;
    }
}
