/*
 * Estimated cost between two grid cells, in the same units as the link costs.
 */
public interface IAStarHeuristic
{
    int Heuristic(int x1, int y1, int x2, int y2);
}
