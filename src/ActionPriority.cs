/*
 * Integer priority constants for action categories, rising from MOVE at 1000 to DEAD at 9999.
 */
using UnityEngine;

public class ActionPriority
{
    public static int MOVE = 1000;
    public static int ATTACK = 2000;
    public static int CONTROLLED = 9000;
    public static int DEAD = 9999;
}
