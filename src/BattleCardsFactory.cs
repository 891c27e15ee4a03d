/*
 * Static helpers that instantiate a prefab from Resources and return the component they attach to
 * it. AddComponent runs Awake at once, so the component is set up before the caller assigns data
 * such as Info.
 */
using UnityEngine;

/// <summary>
/// card生产工厂
/// </summary>
public class BattleCardsFactory
{
    public BattleCardsFactory()
    {

    }

    public static BattleCardItem Create()
    {

        GameObject go = (GameObject)GameObject.Instantiate(Resources.Load(AssetPathUtil.GetBattleUI("BattleCardItem")));

        return go.AddComponent<BattleCardItem>();
    }


    public static CardItem CreateLibraryCard()
    {
        GameObject go = (GameObject)GameObject.Instantiate(Resources.Load(AssetPathUtil.ModelPath + "Panel/MyCardPanel/CardItem"));

        return go.AddComponent<CardItem>();
    }

    public static DetailCardItem CreateDetailCard()
    {
        GameObject go = (GameObject)GameObject.Instantiate(Resources.Load(AssetPathUtil.ModelPath + "Panel/MyCardPanel/DetailCardItem"));

        return go.AddComponent<DetailCardItem>();
    }
}
