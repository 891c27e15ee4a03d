/*
 * Keeps the player's owned cards and three deck groups (0, 1 and 2) in static collections, with an
 * event dispatcher beside them. Setup must run first, since it creates every collection and the
 * dispatcher; MainEntry calls it during startup. Owned cards are stored both as an ordered id list
 * and as an id-to-info map, and the group queries check membership against these lists.
 */
using System.Collections.Generic;

public class CardLibraryManager
{
    public CardLibraryManager()
    {
    }

    /// <summary>
    /// Ids of the cards owned now, in the order last passed to SetAllCards.
    /// </summary>
    static List<uint> myAllList;
    static Dictionary<uint, CardInfo> allDict;
    static Dictionary<uint, List<uint>> groupDict;

    public static void Setup()
    {
        _dispatcher = new EventDispatcher();

        allDict = new Dictionary<uint, CardInfo>();
        myAllList = new List<uint>();
        groupDict = new Dictionary<uint, List<uint>>();
        groupDict.Add(0, new List<uint>());
        groupDict.Add(1, new List<uint>());
        groupDict.Add(2, new List<uint>());
    }

    /// <summary>
    /// Clears only the owned list: info from earlier calls stays in allDict, so GetCardInfo still
    /// resolves cards that are no longer owned. A duplicate id keeps the last CardInfo but appears
    /// twice in myAllList.
    /// </summary>
    public static void SetAllCards(List<CardInfo> list)
    {
        myAllList.Clear();
        foreach (CardInfo item in list)
        {
            if (allDict.ContainsKey(item.ID))
            {
                allDict.Remove(item.ID);
            }
            allDict.Add(item.ID, item);
            myAllList.Add(item.ID);
        }
    }

    /// <summary>
    /// Only groups 0 to 2 exist, so other indices are ignored. The caller's list itself is stored,
    /// so later changes to that list show up in the group.
    /// </summary>
    public static void SetGroupCards(uint groupIndex, List<uint> list)
    {
        if (groupDict.ContainsKey(groupIndex))
        {
            groupDict.Remove(groupIndex);
            groupDict.Add(groupIndex, list);
        }
    }

    public static void ChangeCardInGroup(uint cardID, uint index, uint groupIndex)
    {
        List<uint> groupList = GetGroupCards(groupIndex);
        if (groupList != null)
        {
            // index is 1-based: index 1 writes slot 0, and index 0 or one past the end throws. An
            // unknown group already throws inside GetGroupCards, so the null check only catches a
            // null list stored by SetGroupCards.
            groupList[(int)index - 1] = cardID;
        }
    }

    public static CardInfo GetCardInfo(uint id)
    {
        if (allDict.ContainsKey(id))
        {
            return allDict[id];
        }
        else
            return null;
    }

    public static List<uint> MyAllList { get { return myAllList; } }

    public static List<uint> GetGroupCards(uint groupIndex)
    {
        return groupDict[groupIndex];
    }

    /// <summary>
    /// Mean card cost of a group to one decimal; for example, costs 3, 4 and 4 give 11/3, shown as
    /// "3.7". An id not in allDict, such as an empty slot (0), adds nothing, and an empty group
    /// divides 0 by 0, which gives NaN.
    /// </summary>
    public static string GetGroupCardsPerWater(uint groupIndex)
    {
        float totalCost = 0;
        List<uint> groupList = groupDict[groupIndex];

        foreach (uint id in groupList)
        {
            CardInfo info = GetCardInfo(id);
            if (info != null) totalCost += info.Cost;
        }

        return (totalCost / groupList.Count).ToString("0.0");
    }

    public static List<uint> GetAllListExceptGroup(uint groupIndex)
    {
        List<uint> groupList = GetGroupCards(groupIndex);
        List<uint> list = new List<uint>();

        // 选择我所拥有的卡，且卡不在组中
        foreach (uint cardID in myAllList)
        {
            if (groupList.IndexOf(cardID) == -1)
            {
                list.Add(cardID);
            }
        }

        return list;
    }

    /// <summary>
    /// group -1 asks only whether the card is owned. With a group index, IN_GROUP is checked first,
    /// so a card in that group never reports IN_PACKAGE.
    /// </summary>
    public static CardPackageStatus GetCardPackageStatus(uint cardID, int group = -1)
    {
        // 全组查询
        if (group == -1)
        {
            if (myAllList.IndexOf(cardID) != -1)
            {
                return CardPackageStatus.IN_PACKAGE;
            }
            else
            {
                return CardPackageStatus.NOT_HAVE;
            }
        }
        else
        {
            // 查询当前组
            List<uint> groupList = GetGroupCards((uint)group);
            if (groupList.IndexOf(cardID) != -1)
            {
                return CardPackageStatus.IN_GROUP;
            }
            else if (myAllList.IndexOf(cardID) != -1)
            {
                return CardPackageStatus.IN_PACKAGE;
            }
            else
            {
                return CardPackageStatus.NOT_HAVE;
            }
        }
    }

    #region Event Methods 

    /// <summary>
    /// Created in Setup; every event method below throws until then.
    /// </summary>
    static EventDispatcher _dispatcher;

    public static void RemoveAllEventListener()
    {
        _dispatcher.RemoveAllEventListender();
    }

    public static bool HasEventListener(string type)
    {
        return _dispatcher.HasEventListener(type);
    }

    public static void AddEventListener(string type, System.Action<BaseEvent> listener)
    {
        _dispatcher.AddEventListener(type, listener);
    }

    public static void RemoveEventListener(string type, System.Action<BaseEvent> listener)
    {
        _dispatcher.RemoveEventListener(type, listener);
    }

    public static void DispatchEvent(BaseEvent evt)
    {
        _dispatcher.DispatchEvent(evt);
    }

    #endregion
}
