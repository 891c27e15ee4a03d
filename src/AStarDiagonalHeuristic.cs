/*
 * Octile distance scaled by 10, where a diagonal step costs 14 and a straight step costs 10.
 */
using UnityEngine;

public class AStarDiagonalHeuristic : IAStarHeuristic
{

    public int Heuristic(int x1, int y1, int x2, int y2)
    {
        int dx = x1 <= x2 ? x2 - x1 : x1 - x2;
        int dy = y1 <= y2 ? y2 - y1 : y1 - y2;
        if (dx <= dy)
        {
            // From (0,0) to (3,5): dx is 3 and dy is 5, giving 3*14 + 2*10 = 62.
            return (dx * 14 + (dy - dx) * 10);
        }
        else
        {
            return (dy * 14 + (dx - dy) * 10);
        }
    }
}
