/*
 * A* over a numCols x numRows grid. Eight-way steps cost 10 straight and 14 diagonal and use
 * AStarDiagonalHeuristic; four-way steps cost 10 and use AStarManhattanHeuristic. A diagonal step
 * needs both cells beside it passable. Every node, passable or not, links to its passable
 * neighbours, so a unit standing on a blocked cell can still walk off it.
 */
using System.Collections.Generic;

public class AStarUtils
{
    private const int COST_STRAIGHT = 10;
    private const int COST_DIAGONAL = 14;

    private int _numCols;
    private int _numRows;
    private bool _isFourWay;
    private AStarNode[,] _nodes;
    private IAStarHeuristic _heuristic;
    // Set while ChangeSpecNodeStatePre runs, so the links wait for RefreshLinksOfAllNodes.
    private bool _isPre;
    private int _searchID;

    public AStarUtils(int numCols, int numRows, bool isFourWay)
    {
        _numCols = numCols;
        _numRows = numRows;
        _isFourWay = isFourWay;
        if (isFourWay)
        {
            _heuristic = new AStarManhattanHeuristic();
        }
        else
        {
            _heuristic = new AStarDiagonalHeuristic();
        }
        _nodes = new AStarNode[numCols, numRows];
        for (int i = 0; i < numCols; i++)
        {
            for (int j = 0; j < numRows; j++)
            {
                _nodes[i, j] = new AStarNode(i, j, this);
            }
        }
        RefreshLinksOfAllNodes();
    }

    /// <summary>
    /// The node of a cell, or null off the grid.
    /// </summary>
    public AStarNode GetNode(int col, int row)
    {
        if (col < 0 || col >= _numCols || row < 0 || row >= _numRows)
        {
            return null;
        }
        return _nodes[col, row];
    }

    /// <summary>
    /// Sets a cell's passability and relinks it and its neighbours at once.
    /// </summary>
    public void ChangeSpecNodeState(int col, int row, bool passable)
    {
        AStarNode node = GetNode(col, row);
        if (node != null)
        {
            node.SetPassable(passable);
        }
    }

    /// <summary>
    /// Sets a cell's passability only; call RefreshLinksOfAllNodes after the batch.
    /// </summary>
    public void ChangeSpecNodeStatePre(int col, int row, bool passable)
    {
        _isPre = true;
        ChangeSpecNodeState(col, row, passable);
        _isPre = false;
    }

    public void RefreshLinksOfAllNodes()
    {
        foreach (AStarNode node in _nodes)
        {
            RefreshLinks(node);
        }
    }

    public void OnNodePassableChange(AStarNode node)
    {
        if (_isPre)
        {
            return;
        }
        // A cell's state changes the links of the cells around it, diagonals passing by included.
        for (int i = node.nodeX - 1; i <= node.nodeX + 1; i++)
        {
            for (int j = node.nodeY - 1; j <= node.nodeY + 1; j++)
            {
                AStarNode around = GetNode(i, j);
                if (around != null)
                {
                    RefreshLinks(around);
                }
            }
        }
    }

    /// <summary>
    /// The path from start to end, both included: [start] when they are the same node, null when
    /// there is none or a node is null.
    /// </summary>
    public List<AStarNode> FindPath(AStarNode start, AStarNode end)
    {
        if (start == null || end == null)
        {
            return null;
        }
        _searchID++;
        List<AStarNode> openList = new List<AStarNode>();
        start.searchID = _searchID;
        start.isClosed = false;
        start.parent = null;
        start.g = 0;
        start.f = _heuristic.Heuristic(start.nodeX, start.nodeY, end.nodeX, end.nodeY);
        openList.Add(start);
        while (openList.Count > 0)
        {
            int index = 0;
            for (int i = 1; i < openList.Count; i++)
            {
                if (openList[i].f < openList[index].f)
                {
                    index = i;
                }
            }
            AStarNode node = openList[index];
            if (node == end)
            {
                List<AStarNode> path = new List<AStarNode>();
                for (; node != null; node = node.parent)
                {
                    path.Insert(0, node);
                }
                return path;
            }
            openList.RemoveAt(index);
            node.isClosed = true;
            foreach (AStarLinkNode link in node.links)
            {
                AStarNode next = link.node;
                int g = node.g + link.cost;
                if (next.searchID != _searchID)
                {
                    next.searchID = _searchID;
                    next.isClosed = false;
                    next.parent = node;
                    next.g = g;
                    next.f = g + _heuristic.Heuristic(next.nodeX, next.nodeY, end.nodeX, end.nodeY);
                    openList.Add(next);
                }
                else if (!next.isClosed && g < next.g)
                {
                    next.f += g - next.g;
                    next.g = g;
                    next.parent = node;
                }
            }
        }
        return null;
    }

    private void RefreshLinks(AStarNode node)
    {
        node.links.Clear();
        for (int i = -1; i <= 1; i++)
        {
            for (int j = -1; j <= 1; j++)
            {
                if (i == 0 && j == 0)
                {
                    continue;
                }
                AStarNode next = GetNode(node.nodeX + i, node.nodeY + j);
                if (next == null || !next.isPassable)
                {
                    continue;
                }
                if (i != 0 && j != 0)
                {
                    if (_isFourWay || !GetNode(node.nodeX + i, node.nodeY).isPassable || !GetNode(node.nodeX, node.nodeY + j).isPassable)
                    {
                        continue;
                    }
                    node.links.Add(new AStarLinkNode(next, COST_DIAGONAL));
                }
                else
                {
                    node.links.Add(new AStarLinkNode(next, COST_STRAIGHT));
                }
            }
        }
    }
}
