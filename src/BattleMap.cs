/*
 * Shows the battle map as a background image sized to its texture, pans it sideways at the start,
 * and turns taps on it into unit placements on grid cells. The constructor loads and places the
 * texture. Show lines up the grid, object and bottom UI layers at MAP_OFFSET, and AddEvent wires
 * the pointer and card-press handlers. While isTween is true, a click skips the pan instead of
 * placing anything. After that, a tap that is not a drag is converted to a cell index, checked
 * against the forbidden area and the walkable grid, and then spawned locally or sent to the
 * server.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 战斗时场景地图的更新
/// </summary>
public class BattleMap : EventDispatcher
{
    private Transform MapRoot;
    private RawImage bgTexture;
    private Transform MapGrids;
    private Transform MapObjects;
    /// <summary>
    /// Refilled on every MapPostion read and returned by value, so callers get a fresh copy each
    /// time.
    /// </summary>
    private Vector3 _mapPosition;

    /// <summary>
    /// Pointer positions from the last map down and up, compared in ClickMap to tell a tap from a
    /// drag.
    /// </summary>
    private Vector2 start, end;

    /// <summary>
    /// The pan currently running; ClickMap kills it when a click cuts the opening pan short.
    /// </summary>
    private Tweener tween;

    #region 初始化
    public BattleMap()
    {
        MapRoot = BattleCommonManager.MapRoot;
        UIUtil.SetSize(MapRoot, UIUtil.WIDTH, UIUtil.HEIGHT);

        this.bgTexture = MapRoot.Find("BgTex").GetComponent<RawImage>();
        this.MapGrids = MapRoot.FindChild("BgTex/MapGrids");
        this.MapObjects = MapRoot.FindChild("BgTex/Objects");

        _mapPosition = new Vector3();

        DebugManager.Setup(MapObjects);

        LoadMapBgTexture();

        UIUtil.CenterToScreen(this.bgTexture.transform);
        // Keeps the vertical centring but sets x to 0, which is where the pan in TweenMap starts.
        UIUtil.SetPosition(this.bgTexture.transform,new Vector2(0f,this.bgTexture.transform.localPosition.y));
    }

    private ForbiddenAreaModel _frobidAreamModel;
    public void Show(ForbiddenAreaModel forbidAreaModel)
    {
        this._frobidAreamModel = forbidAreaModel;

        // All three layers get the same offset, so ClickMap and MapPostion can subtract one shared
        // origin.
        MapGrids.localPosition = new Vector3(MapUtil.MAP_OFFSET.x, MapUtil.MAP_OFFSET.y, 0);

        Transform mapObjects = MapRoot.FindChild("BgTex/Objects");
        mapObjects.localPosition = new Vector3(MapUtil.MAP_OFFSET.x, MapUtil.MAP_OFFSET.y, 0);

        BattleCommonManager.MapBottomUIRoot.localPosition = new Vector3(MapUtil.MAP_OFFSET.x, MapUtil.MAP_OFFSET.y, 0);
        DebugManager.ShowTeam();
    }

    #region 对战中的特定动作

    /// <summary>
    /// Starts true, so any click before the pan ends, or before MoveToHomeBattle runs, cancels the
    /// pan instead of placing a unit.
    /// </summary>
    bool isTween = true;
    public void TweenMap()
    {
        Rect rect = this.bgTexture.transform.GetComponent<RectTransform>().rect;
        // Pans linearly for 3 seconds to x = -(width - screen width); a 2000-wide texture on a
        // 1280-wide screen ends at x = -720.
        tween = this.bgTexture.transform.DOLocalMoveX(-rect.width+UIUtil.WIDTH, 3).SetEase(Ease.Linear);
        tween.OnComplete(()=>{
            Vector2 endV2 = new Vector2(0, 0);

            // Second leg of the pan: index 1 returns to the centred x, index 2 stays at the far
            // end, and any other index goes to x 0.
            int index = TeamModel.Instance.HomeBattleIndex;
            if (index == 1)
            {
                endV2 = UIUtil.GetCenterToScreenPos(this.bgTexture.transform);
            }
            else if (index == 2)
            {
                endV2.x = -(rect.width - UIUtil.WIDTH);
            }

            tween = this.bgTexture.transform.DOLocalMoveX(endV2.x, 1);
            tween.OnComplete(()=>{
                isTween = false;

                // COMPLETE is sent only after both legs finish, or earlier from ClickMap when a
                // click interrupts the pan.
                this.DispatchEvent(new BaseEvent(BaseEvent.COMPLETE));
            });
        });

    }

    /// <summary>
    /// Jumps straight to the same target as the pan's second leg, with no tween, keeping the
    /// current y.
    /// </summary>
    public void MoveToHomeBattle()
    {
        isTween = false;

        Rect rect = this.bgTexture.transform.GetComponent<RectTransform>().rect;
        Vector2 endV2 = new Vector2(0, 0);

        int index = TeamModel.Instance.HomeBattleIndex;
        if (index == 1)
        {
            endV2 = UIUtil.GetCenterToScreenPos(this.bgTexture.transform);
        }
        else if (index == 2)
        {
            endV2.x = -(rect.width - UIUtil.WIDTH);
        }

        this.bgTexture.transform.localPosition = new Vector3(endV2.x, this.bgTexture.transform.localPosition.y,0);
    }
    #endregion

    public void Dispose()
    {
        // Only the card listeners are removed here; the map's pointer delegates stay assigned.
        this.RemoveEvent();
        this.RemoveAllEventListender();
        this._frobidAreamModel = null;
    }
    #endregion

    #region 事件
    /// <summary>
    /// Set on pointer down and cleared by every click that gets past the pan check, so the drag
    /// test only applies to gestures that began on the map.
    /// </summary>
    private bool isDownMap = false;
    /// <summary>
    /// 地图的触发事件
    /// </summary>
    public void AddEvent()
    {
        // Plain assignment replaces any earlier delegate, so calling this twice does not add a
        // second handler.
        EventTriggerListener.Get(MapRoot.gameObject).onClick = ClickMap;
        EventTriggerListener.Get(MapRoot.gameObject).onDown = DownMap;
        EventTriggerListener.Get(MapRoot.gameObject).onUp = UpMap;

        CardController cardCon = Global.ActorModel.CardCon;
        cardCon.AddEventListener(BattleCardEvent.PRESS_DOWN_CARD, OnCardPressDown);
        cardCon.AddEventListener(BattleCardEvent.PRESS_UP_CARD, OnCardPressUp);
    }


    private void RemoveEvent()
    {
        CardController cardCon = Global.ActorModel.CardCon;
        cardCon.RemoveEventListener(BattleCardEvent.PRESS_DOWN_CARD, OnCardPressDown);
        cardCon.RemoveEventListener(BattleCardEvent.PRESS_UP_CARD, OnCardPressUp);
    }

    /// <summary>
    /// 当按下卡牌时
    /// </summary>
    /// <param name="e"></param>
    private void OnCardPressDown(BaseEvent e)
    {
        NPCManager.CreatePrevSoldier();
    }

    private void OnCardPressUp(BaseEvent e)
    {
        NPCManager.RemovePrevNpc();
        // Releasing a card counts as a map click at the current pointer and goes through the same
        // drag test and placement.
        ClickMap(null);
    }

    /// <summary>
    /// 点击地图
    /// </summary>
    private void ClickMap(GameObject obj)
    {
        // The first click during the pan acts like the pan's natural end: it jumps home and
        // dispatches COMPLETE.
        if (isTween)
        {
            if (tween != null)
                tween.Kill();

            isTween = false;
            this.MoveToHomeBattle();
            this.DispatchEvent(new BaseEvent(BaseEvent.COMPLETE));
            return;
        }



        // If the pointer moved more than 20 UI units between down and up, the gesture is taken as
        // a pan or drag and nothing is placed.
        if (Vector2.Distance(start, end) > 20 && isDownMap)
        {
            isDownMap = false;
            return;
        }

        isDownMap = false;

        Vector2 point = UIUtil.GetUIMousePoint();

        RectTransform rect = this.bgTexture.GetComponent<RectTransform>();
        // Turns the UI point into map-local coordinates. For example, pointer x 500 with the
        // background at x -300 and an offset of 20 gives 500 + 300 - 20 = 780.
        point = new Vector2(point.x - rect.transform.localPosition.x - MapUtil.MAP_OFFSET.x, point.y - rect.transform.localPosition.y - MapUtil.MAP_OFFSET.y);

        ClickGrid(point);

    }

    private void DownMap(GameObject obj)
    {

        start = UIUtil.GetUIMousePoint();
        isDownMap = true;
    }
    private void UpMap(GameObject obj)
    {
        end = UIUtil.GetUIMousePoint();
    }

    #endregion 事件

    #region 加载地图资源

    private void LoadMapBgTexture()
    {
        Texture texture = Resources.Load("MapTex/" + MapData.Instance.mCurMapIDInfo.mStrMapBackImgName) as Texture;

        UIUtil.SetSize(bgTexture.transform, texture.width, texture.height);
        this.bgTexture.texture = texture;
    }

    private void GenMapDebugGrid()
    {
        for (int i = 0; i < MapUtil.COL_GRID_TOTAL; i++)
        {
            for (int j = 0; j < MapUtil.ROW_GRID; j++)
            {
                DebugGrid dGrid = DebugManager.GetDebugGrid();
                dGrid.transform.SetParent(MapGrids, false);

                Vector3 pos = new Vector3(Mathf.RoundToInt(i * MapUtil.GRID_SIZE), Mathf.RoundToInt(j * MapUtil.GRID_SIZE));
                dGrid.transform.localPosition = pos;

                dGrid.text = i + ":" + j;

                //是否允许玩家放置NPC
                if (MapData.Instance.GetTheSpecialGridCanWalk(i, j))
                {
                    // Blue tint marks cells where units may be placed; red marks the rest.
                    dGrid.GetComponent<Image>().color = new Color(0f, 0f, 255f, 0.2f);
                }
                else
                {
                    dGrid.GetComponent<Image>().color = new Color(255f, 0f, 0f, 0.2f);
                }
            }

        }
    }

    #endregion

    private void ClickGrid(Vector2 point)
    {

        if (Global.ActorModel.CardCon.SelectCard == null)
        {
            PopManager.ShowSimpleItem("尚未选择卡牌", POP_TYPE.warning, 1.5f);
            return;
        }

        CardInfo cardInfo = Global.ActorModel.CardCon.SelectCard;
        // Floor rather than truncation, so a point just left of the origin, such as x -5 with
        // cells 20 wide, gives index -1 and not 0.
        Vector2 ptIndex = new Vector2((int)Math.Floor(point.x / MapUtil.GRID_SIZE), (int)Math.Floor(point.y / MapUtil.GRID_SIZE));

        // The magic flag is passed along, so magic cards can be checked against a different
        // forbidden area.
        if (_frobidAreamModel.IsInForbidden(ptIndex, cardInfo.type == NPCType.MAGIC) == true)
        {
            if (Global.IsDebug)
                Debug.Log("can't use card---1");
            return;
        }

        if (MapData.Instance.GetTheSpecialGridCanWalk((int)ptIndex.x, (int)ptIndex.y) == false)
        {
            if (Global.IsDebug)
                Debug.Log("can't use card---2");
            return;
        }

        NpcInfo info = new NpcInfo();

        info.bornGridX = (int)ptIndex.x;
        info.bornGridY = (int)ptIndex.y;
        info.teamID = TeamModel.Instance.MyTeamID;

        // Offline spawns with no cost check. Single mode spends water through UseCardOffline and
        // spawns only if that succeeds. Online mode converts to server cells and only sends
        // UseCard, with no local spawn here.
        if (Global.IsOffLine)
        {
            info.id = Global.ActorModel.CardCon.SelectCard.ID;    //注意为了同飞行棋玩家的NPC同名，只能用ID
            NPCManager.CreateSoldier(info);
        }
        else if (Global.IsSingleMode)
        {
            info.id = Global.ActorModel.CardCon.SelectCard.ID;

            if (Global.ActorModel.UseCardOffline(Global.ActorModel.CardCon.SelectCard))
            {
                NPCManager.CreateSoldier(info);
            }
            else
            {
                PopManager.ShowSimpleItem("圣水不足", POP_TYPE.warning, 1.5f);
            }
        }
        else
        {
            Vector2 gridPos = new Vector2(info.bornGridX, info.bornGridY);
            gridPos = TeamModel.Instance.SwitchServerGridPos(gridPos);
            Global.ActorModel.UseCard((uint)gridPos.x, (uint)gridPos.y);
        }
    }


    #region properties
    /// <summary>
    /// Background position plus MAP_OFFSET, the same origin ClickMap subtracts; BattleCardPrevImg
    /// uses it to find the cell under the pointer.
    /// </summary>
    public Vector3 MapPostion
    {
        get
        {
            _mapPosition.Set(this.bgTexture.transform.localPosition.x + MapUtil.MAP_OFFSET.x, this.bgTexture.transform.localPosition.y + MapUtil.MAP_OFFSET.y, 0);
            return _mapPosition;
        }
    }
    #endregion
}
