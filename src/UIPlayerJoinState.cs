/*
 * Shows how many of six players have joined matchmaking. The constructor starts the prefab load,
 * listens for MathNumMsg replies, and asks at once and then every second. Each reply stores the
 * count and, once the prefab is in place, refreshes the label and the six JoinTag markers. The
 * load handler applies the last stored count, so replies that arrive first are not lost. Dispose
 * stops polling, drops the listener and destroys the UI.
 */
using usercmd;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 玩家加入状态
/// </summary>
public class UIPlayerJoinState
{
    #region 变量
    private GameObject _parent; // 父级

    private GameObject _mainUI; // 角色加入状态

    private uint _currCount;    // 当前玩家数量

    private Text _countTxt; // 当前玩家数量
    #endregion

    #region 资源
    private string _url;    // 预制绝对路径
    #endregion

    #region 构造函数
    public UIPlayerJoinState()
    {
        _parent = BattleCommonManager.UIRoot.gameObject;

        //加载预制体
        _url = AssetPathUtil.GetBattleUI("UIPlayerJoinState");
        LoaderManager.Load(_url, EnumResouceType.GAMEOBJECT, OnPlayerJoinUILoadComplete);
        TeamSocketManager.AddCmdListener(TeamCmd.MathNumMsg, OnMatchStateResponse);
        RequestMatchState();
        // RequestMatchState is called once directly, so the first count does not wait a second for
        // the interval.
        SetInterval.Start(RequestMatchState, 1f, true);
    }
    #endregion

    #region 功能方法
    /// <summary>
    /// 释放资源
    /// </summary>
    public void Dispose()
    {
        //卸载资源
        LoaderManager.Unload(_url, OnPlayerJoinUILoadComplete);

        _parent = null;
        TeamSocketManager.RemoveCmdListener(TeamCmd.MathNumMsg, OnMatchStateResponse);
        if (_mainUI != null) GameObject.Destroy(_mainUI);
        SetInterval.Clear(RequestMatchState);
    }

    /// <summary>
    /// 请求匹配状态
    /// </summary>
    private void RequestMatchState()
    {
        TeamSocketManager.Send(TeamCmd.MathNumMsg);
    }
    #endregion

    #region 事件监听
    /// <summary>
    /// 匹配人数返回
    /// </summary>
    /// <param name="evt"></param>
    private void OnMatchStateResponse(BaseEvent evt)
    {
        SocketEvent socketEvt = (SocketEvent)evt;
        RetMatchNum data = socketEvt.GetData<RetMatchNum>();
        _currCount = data.Num;

        if (_mainUI != null)
        {
            // Example: a count of 4 shows "(4/6)" and activates JoinTag0 to JoinTag3, while
            // JoinTag4 and JoinTag5 are switched off.
            _countTxt.text = "(" + _currCount + "/6)";
            for (int i = 0; i < 6; i++)
            {
                Transform joinTag = _mainUI.transform.FindChild("JoinTag" + i);
                if (i < _currCount)
                {
                    joinTag.gameObject.SetActive(true);
                }
                else
                {
                    joinTag.gameObject.SetActive(false);
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// UI内容加载完成
    /// </summary>
    /// <param name="content"></param>
    private void OnPlayerJoinUILoadComplete(object content)
    {
        _mainUI = GameObjectUtil.AddChild(_parent, (GameObject)content);
        RectTransform rectTrans = _mainUI.GetComponent<RectTransform>();
        rectTrans.localPosition = new Vector3(5, 255);

        _countTxt = CommonUtil.GetComponent<Text>(_mainUI.transform,"TextCount");
        _countTxt.text = "(" + _currCount + "/6)";
        // Only tags below the count are switched on here; the rest keep their prefab state until
        // the next reply.
        for (int i = 0; i < _currCount; i++)
        {
            Transform joinTag = _mainUI.transform.FindChild("JoinTag" + i);
            joinTag.gameObject.SetActive(true);
        }
    }
}
