/*
 * Eight facings numbered clockwise from up: 0 up, 1 up-right, 2 right, 3 down-right, 4 down,
 * 5 down-left, 6 left, 7 up-left. Clips are drawn for facings 0 to 4; the left-hand facings play
 * the mirrored clip with the sprite flipped.
 */
using UnityEngine;

public class DirectionUtil
{
    /// <summary>
    /// Facing of an angle in degrees as Atan2 gives it (0 is +x, 90 is +y): 90 gives 0, 0 gives 2.
    /// </summary>
    public static int GetDirection(float degrees)
    {
        int dir = Mathf.RoundToInt((90f - degrees) / 45f) % 8;
        if (dir < 0)
        {
            dir += 8;
        }
        return dir;
    }

    /// <summary>
    /// Clip direction 0 to 4 of a facing; also the index into NPCDef.shootPos.
    /// </summary>
    public static int GetAnimationDirection(int dir)
    {
        if (dir <= 4)
        {
            return dir;
        }
        return 8 - dir;
    }

    public static bool IsFlip(int dir)
    {
        return dir >= 5;
    }

    /// <summary>
    /// Unit vector of a facing: 0 gives (0,1), 2 gives (1,0).
    /// </summary>
    public static Vector2 GetDirVec(int dir)
    {
        float rad = dir * 45f * Mathf.Deg2Rad;
        return new Vector2(Mathf.Sin(rad), Mathf.Cos(rad));
    }
}
