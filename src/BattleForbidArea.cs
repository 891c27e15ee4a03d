/*
 * Draws the forbidden-build rectangles of a ForbiddenAreaModel as UI rectangles under the map
 * bottom UI root. The constructor subscribes to the model's UPDATE event and starts loading the
 * rectangle prefab. OnLoadComplete then creates one rectangle for each Rect in the model's current
 * list. OnAreaUpdate destroys the rectangle of the Rect carried by the event and creates
 * rectangles for list entries that are not drawn yet. Show and Hide set the rectangles' visibility
 * and store it in _isShow, so rectangles created later start in the same state.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Collections.Generic;

/// <summary>
/// 战斗防建区域
/// </summary>
public class BattleForbidArea
{
    #region 变量
    private GameObject _parent;

    private ForbiddenAreaModel _model;

    /// <summary>
    /// Keyed by the grid Rect itself. UnityEngine.Rect compares by value, so the Rect carried by a
    /// model event finds the same entry. Each Rect in the model list must be distinct to be added
    /// here.
    /// </summary>
    private Dictionary<Rect, RectTransform> _areaUIDic;     // 禁建对应区域

    private bool _isShow;   // 是否显示
    #endregion

    #region 资源
    private GameObject _prefab;     // 预制体

    private string _url;    // 预制绝对路径
    #endregion

    #region 构造函数
    public BattleForbidArea(ForbiddenAreaModel model)
    {
        _model = model;
        _model.AddEventListener(BaseEvent.UPDATE, OnAreaUpdate);
        _parent = BattleCommonManager.MapBottomUIRoot.gameObject;
        _areaUIDic = new Dictionary<Rect, RectTransform>();
        _isShow = false;

        //加载预制体
        _url = AssetPathUtil.GetBattleUI("UIForbidPutArean");
        LoaderManager.Load(_url, EnumResouceType.GAMEOBJECT, OnLoadComplete);
    }
    #endregion

    #region 公共方法
    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="isMagic">是否是魔法</param>
    public void Show(bool isMagic = false)
    {
        _isShow = true;
        foreach (RectTransform rect in _areaUIDic.Values)
        {
            if (isMagic)
            {
                // Magic mode keeps only rectangles at least as tall as the whole map (ROW_GRID
                // rows), such as a closed battlefield's rectangle. Shorter tower rectangles are
                // hidden.
                if (rect.sizeDelta.y < MapUtil.GRID_SIZE * MapUtil.ROW_GRID)
                {
                    rect.gameObject.SetActive(false);
                    continue;
                }
            }
            rect.gameObject.SetActive(true);
        }
    }

    public void Hide()
    {
        _isShow = false;

        foreach (RectTransform rect in _areaUIDic.Values)
        {
            rect.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 释放资源
    /// </summary>
    public void Dispose()
    {
        //卸载资源
        LoaderManager.Unload(_url, OnLoadComplete);

        _model.RemoveEventListener(BaseEvent.UPDATE, OnAreaUpdate);
        _model = null;
        _areaUIDic.Clear();
    }
    #endregion

    #region 事件监听
    /// <summary>
    /// 限制区域改变
    /// </summary>
    /// <param name="evt"></param>
    private void OnAreaUpdate(BaseEvent evt)
    {
        Rect rect = (Rect)evt.EventObj;
        // Before the prefab has loaded there is nothing to update: OnLoadComplete builds the current areas.
        if (_prefab == null) return;
        RectTransform rectTransform = _areaUIDic[rect];
        UnityEngine.Object.Destroy(rectTransform.gameObject);
        _areaUIDic.Remove(rect);

        // Rectangles the model has added since the last update, such as the tower areas that
        // replace an opened battlefield, are the ones missing from the dictionary.
        List<Rect> rectList = _model.GetForbidAreaList();
        foreach (Rect currRect in rectList)
        {
            if (!_areaUIDic.ContainsKey(currRect))
            {
                GameObject obj = GameObjectUtil.AddChild(_parent, _prefab);
                RectTransform rectTran = obj.GetComponent<RectTransform>();
                // Grid units become UI units by multiplying by GRID_SIZE. A Rect at column 19 with
                // width 17 gets x = 19 * GRID_SIZE and width 17 * GRID_SIZE.
                rectTran.sizeDelta = new Vector2(currRect.width * MapUtil.GRID_SIZE, currRect.height * MapUtil.GRID_SIZE);
                rectTran.localPosition = new Vector3(currRect.x * MapUtil.GRID_SIZE, currRect.y * MapUtil.GRID_SIZE, 0);
                _areaUIDic.Add(currRect, rectTran);
                obj.SetActive(_isShow);
            }
        }
    }
    #endregion

    #region 功能方法
    /// <summary>
    /// UI内容加载完成
    /// </summary>
    /// <param name="content"></param>
    private void OnLoadComplete(object content)
    {
        _prefab = (GameObject)content;
         
        List<Rect> rectList = _model.GetForbidAreaList();
        foreach (Rect rect in rectList)
        {
            GameObject obj = GameObjectUtil.AddChild(_parent, _prefab);
            RectTransform rectTran = obj.GetComponent<RectTransform>();
            rectTran.sizeDelta = new Vector2(rect.width * MapUtil.GRID_SIZE, rect.height * MapUtil.GRID_SIZE);
            rectTran.localPosition = new Vector3(rect.x * MapUtil.GRID_SIZE, rect.y * MapUtil.GRID_SIZE, 0);
            _areaUIDic.Add(rect, rectTran);
            obj.SetActive(_isShow);
        }
    }
    #endregion
}
