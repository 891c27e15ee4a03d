/*
 * Event class for NPC notifications, with main-tower and enemy-tower death types as string
 * constants.
 */
using UnityEngine;

public class NPCEvent : BaseEvent
{
    public static string MAIN_TOWER_DEAD = "MainTowerDead";
    public static string ENEMY_TOWER_DEAD = "EnemyTowerDead";
    public NPCEvent(string type, object evtObj = null)
        : base(type, evtObj)
    {
        
    }
}
