/*
 * Plain holder pairing an AStarNode with an integer link cost.
 */
using UnityEngine;


public class AStarLinkNode
{
    public AStarNode node;
    public int cost;
    public AStarLinkNode(AStarNode node, int cost)
    {
        this.node = node;
        this.cost = cost;
    }
}
