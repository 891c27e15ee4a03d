/*
 * Placement preview that follows the pointer every frame. It finds the cell under the pointer the
 * same way ClickMap does, using MapPostion, and moves off-screen to x -500 when the pointer is
 * outside the 55×32 grid. It shows the NPC name, and shows water/cost only while water is short.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 战斗中放卡牌的预览
/// </summary>
public class BattleCardPrevImg : MonoBehaviour
{
    private Text txt;
    private Text waterTxt;

    private NPCDef def;

    void Start()
    {
        this.gameObject.AddComponent<UIFocus>();

        txt = this.transform.FindChild("Title").GetComponent<Text>();
        waterTxt = this.transform.FindChild("WaterTxt").GetComponent<Text>();

        // Def may be set before Start, when txt is still null, so the title is applied here
        // instead.
        if (def != null)
        {
            SetTitle();
        }
    }

    void Update()
    {
        //将UI转为世界坐标
        Vector2 mousePoint = UIUtil.GetUIMousePoint();
        Vector2 point = new Vector2(mousePoint.x - BattleCommonManager.currentMap.MapPostion.x, mousePoint.y - BattleCommonManager.currentMap.MapPostion.y);

        Vector2 ptIndex = new Vector2(Mathf.Floor(point.x / MapUtil.GRID_SIZE), Mathf.Floor(point.y / MapUtil.GRID_SIZE));

        // Cells 0–54 by 0–31 are the map's grid, the same 55×32 range drawn by the debug grid.
        if (ptIndex.x < 0 || ptIndex.y < 0 || ptIndex.x > 54 || ptIndex.y > 31)
        {
            this.transform.localPosition = new Vector3(-500, 0, 0);
        }
        else
        {
            // Drawn 15 units down-left of the pointer.
            this.transform.localPosition = new Vector3(mousePoint.x - 15, mousePoint.y - 15, this.transform.localPosition.z);
            if (waterTxt)
            {
                long water = Global.ActorModel.WaterCon.Water;
                // def must be set before the pointer enters the map, since its cost is read here.
                if (water >= def.cost)
                {
                    waterTxt.text = string.Empty;
                }
                else
                {
                    waterTxt.text = Global.ActorModel.WaterCon.Water + "/" + def.cost;
                }
            }
        }

    }

    public NPCDef Def
    {
        set
        {
            def = value;
            SetTitle();
        }
    }

    private void SetTitle()
    {
        if (txt != null)
        {
            txt.text = def.name;
        }
    }

}
