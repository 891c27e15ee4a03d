/*
 * Integer tower kinds used as keys of ForbiddenAreaModel's per-battlefield tower rectangles.
 */
using usercmd;

/// <summary>
/// 防御塔类型
/// </summary>
public class TowerType
{
    public static int LEFT_TOWER = 1;
    public static int RIGHT_TOWER = 2;
    public static int MAIN_TOWER = 3;
}
