/// <summary>
/// 攻击目标类型
///TOWER                    建筑
///GROUND_ENEMY         地面目标
///AIR_ENEMY                 空中目标
/// </summary>
public class AttackTargetType
{
    /// <summary>
    /// The values are distinct powers of two, so several target types fit together as bit flags in
    /// one int, e.g. GROUND_ENEMY | AIR_ENEMY = 6.
    /// </summary>
    public static int TOWER = 1;
    public static int GROUND_ENEMY = 2;
    public static int AIR_ENEMY = 4;
}
public class EffectResID
{
    public static uint DAMAGE = 10001;
    public static uint DEAD = 10002;
}

public class EnumAttackType
{
    public static uint NONE = 0;
    public static uint NEARBY = 1;
    public static uint FAR_RANGING = 2;
}

public class NPCType
{
    /// <summary>
    /// TOWER is 0, so it cannot be detected as a set bit, unlike the other NPC types.
    /// </summary>
    public static uint TOWER = 0;
    public static uint BUILD = 1;
    public static uint GROUND_ENEMY = 2;
    public static uint AIR_ENEMY = 4;
    //魔法
    public static uint MAGIC = 8;
}
