/*
 * Tests whether a point lies in a rectangle; points on the edges count as inside, since only
 * strictly outside coordinates fail.
 */
using UnityEngine;

public class MathUtil
{
    public MathUtil()
    {

    }

    // judge pos in rect
    public static bool IsInRect(Vector2 pos, Rect rect)
    {
        if (pos.x < rect.x || pos.x > rect.xMax)
        {
            return false;
        }
        if (pos.y < rect.y || pos.y > rect.yMax)
        {
            return false;
        }
        return true;
    }
}
