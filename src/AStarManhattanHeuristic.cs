/*
 * Grid distance counting horizontal plus vertical steps at 10 each; for example, (0,0) to (3,5)
 * gives 80.
 */
using UnityEngine;

public class AStarManhattanHeuristic : IAStarHeuristic
{
    public int Heuristic(int x1, int y1, int x2, int y2)
    {
        int dx = x1 <= x2 ? x2 - x1 : x1 - x2;
        int dy = y1 <= y2 ? y2 - y1 : y1 - y2;
        return (dx + dy) * 10;
    }
}
