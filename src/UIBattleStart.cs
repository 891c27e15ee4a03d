/*
 * Plays the battle-start banner. Once the prefab loads, it is sized to the screen and both panels
 * show three player names. The up team panel slides in from the right edge and the down team panel
 * from the left, over 0.8 seconds. COMPLETE is scheduled two seconds after loading and does not
 * hide the banner; Dispose destroys it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

/// <summary>
/// 战斗开始UI
/// </summary>
public class UIBattleStart: EventDispatcher
{
    #region 变量
    private GameObject _parent; // 父级

    private GameObject _mainUI; // 战斗开始UI
    #endregion

    #region 资源
    private string _url;    // 预制绝对路径
    #endregion

    #region 构造函数
    public UIBattleStart()
    {
        _parent = BattleCommonManager.UIRoot.gameObject;

        //加载预制体
        _url = AssetPathUtil.GetBattleUI("UIBattleStart");
        LoaderManager.Load(_url, EnumResouceType.GAMEOBJECT, OnBattleStartUILoadComplete);
    }
    #endregion

    #region 功能方法
    /// <summary>
    /// 战斗开始UI加载完成
    /// </summary>
    /// <param name="content"></param>
    private void OnBattleStartUILoadComplete(object content)
    {
        _mainUI = GameObjectUtil.AddChild(_parent, (GameObject)content);
        RectTransform rectTrans = _mainUI.GetComponent<RectTransform>();
        rectTrans.sizeDelta = new Vector2(UIUtil.WIDTH, UIUtil.HEIGHT);

        RectTransform upTransform = CommonUtil.GetComponent<RectTransform>(_mainUI.transform,"UpTeamContent");
        RectTransform downTransform = CommonUtil.GetComponent<RectTransform>(_mainUI.transform, "DownTeamContent");

        // The panels' authored positions are saved as tween targets before the panels are moved
        // off screen.
        Vector3 upRegion = upTransform.localPosition;
        Vector3 downRegion = downTransform.localPosition;

        UIUtil.SetPosition(upTransform, new Vector3(UIUtil.WIDTH,upRegion.y, 0));
        UIUtil.SetPosition(downTransform, new Vector3(-downTransform.rect.width,downRegion.y, 0));

        // Each panel tweens only its local x back to the saved value and keeps its y.
        upTransform.DOLocalMoveX(upRegion.x,0.8f);
        downTransform.DOLocalMoveX(downRegion.x,0.8f);

        SetTimeout.Start(Disapear, 2f, true);

        // Both team lists and both panels must provide at least three entries, TeamName0 to
        // TeamName2.
        for (int i = 0; i < 3; i++)
        {
            Text upTeamName = CommonUtil.GetComponent<Text>(_mainUI.transform.FindChild("UpTeamContent"), "TeamName" + i);
            upTeamName.text = TeamModel.Instance.GetPlayerName(TeamModel.Instance.UpTeamList[i]);

            Text downTeamName = CommonUtil.GetComponent<Text>(_mainUI.transform.FindChild("DownTeamContent"), "TeamName" + i);
            downTeamName.text = TeamModel.Instance.GetPlayerName(TeamModel.Instance.DownTeamList[i]);
        }
    }

    /// <summary>
    /// 消失
    /// </summary>
    private void Disapear()
    {
        DispatchEvent(new BaseEvent(BaseEvent.COMPLETE,null));
    }
     
    /// <summary>
    /// 释放资源
    /// </summary>
    public void Dispose()
    {
        //卸载资源
        LoaderManager.Unload(_url, OnBattleStartUILoadComplete);

        _parent = null;
        RemoveAllEventListender();
        UnityEngine.Object.Destroy(_mainUI);
    }
    #endregion
}
