/*
 * One grid cell of the A* engine. The cell is passable while every unit added to it is passable;
 * with no unit it is passable. links holds the steps out of the cell to its passable neighbours,
 * and the remaining fields are the search state of AStarUtils.FindPath.
 */
using System.Collections.Generic;

public class AStarNode
{
    public int nodeX;
    public int nodeY;
    public bool isPassable = true;
    public List<AStarLinkNode> links = new List<AStarLinkNode>();

    public int g;
    public int f;
    public AStarNode parent;
    public int searchID;
    public bool isClosed;

    private List<IAStarUnit> _units = new List<IAStarUnit>();
    private AStarUtils _aStarUtils;

    public AStarNode(int nodeX, int nodeY, AStarUtils aStarUtils)
    {
        this.nodeX = nodeX;
        this.nodeY = nodeY;
        _aStarUtils = aStarUtils;
    }

    public void AddUnit(IAStarUnit unit)
    {
        _units.Add(unit);
        unit.AddIsPassableChange(OnIsPassableChange);
        // The unit's flag is usually set before it is added, so the node is brought up to date
        // here rather than waiting for a change.
        OnIsPassableChange();
    }

    public void SetPassable(bool passable)
    {
        if (_units.Count == 0)
        {
            UpdatePassable(passable);
            return;
        }
        // Each unit notifies this node through OnIsPassableChange.
        foreach (IAStarUnit unit in _units)
        {
            unit.isPassable = passable;
        }
    }

    private void OnIsPassableChange()
    {
        bool passable = true;
        foreach (IAStarUnit unit in _units)
        {
            if (!unit.isPassable)
            {
                passable = false;
                break;
            }
        }
        UpdatePassable(passable);
    }

    private void UpdatePassable(bool passable)
    {
        if (isPassable != passable)
        {
            isPassable = passable;
            _aStarUtils.OnNodePassableChange(this);
        }
    }
}
