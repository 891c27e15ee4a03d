/*
 * Creates and ticks PlayerAI instances for teams that no real player occupies. The constructor
 * fills the per-team card lists, copies TeamModel's up and down team ids and removes those held by
 * players. It then makes one PlayerAI per remaining team, kept in _aiList for updates and in
 * _playerAIDic by team id. Start enables per-frame ticking only when Global.IsAI is set and
 * listens for PLAYER_ADD, which takes the AI away from a team a player joins. Stop disposes every
 * AI and clears both collections.
 */
using usercmd;
using System.Collections.Generic;

/// <summary>
/// AI控制类
/// </summary>
public class PlayerAIController
{
    #region 变量
    private List<int> _upAITeam;    // 上方队伍id

    private List<int> _downAITeam;  // 下方队伍id

    private Dictionary<int, List<uint>> _teamAICardDic; // 对应队伍 卡状态缓存

    private List<PlayerAI> _aiList; // ai集合

    private Dictionary<int, PlayerAI> _playerAIDic; // 对应队伍AI

    private bool isStart;   
    #endregion

    #region 构造函数
    public PlayerAIController()
    {
        // Config must run before the loops below, which read _teamAICardDic[teamID]. Only team ids
        // 1 to 6 have an entry, and any other id throws KeyNotFoundException.
        Config();

        _upAITeam = new List<int>();
        _downAITeam = new List<int>();
        _upAITeam.AddRange(TeamModel.Instance.UpTeamList);
        _downAITeam.AddRange(TeamModel.Instance.DownTeamList);

        // Example: with up teams 1, 2, 3 and player 2, _upAITeam ends as 1, 3.
        foreach (int playerID in TeamModel.Instance.PlayerList)
        {
            if (_upAITeam.Contains(playerID))
            {
                _upAITeam.Remove(playerID);
            }
            if (_downAITeam.Contains(playerID))
            {
                _downAITeam.Remove(playerID);
            }
        }

        _aiList = new List<PlayerAI>();
        _playerAIDic = new Dictionary<int, PlayerAI>();

        PlayerAI ai;
        foreach (int teamID in _upAITeam)
        {
            ai = new PlayerAI(teamID, _teamAICardDic[teamID]);
            _aiList.Add(ai);
            _playerAIDic[ai.TeamID] = ai;
        }

        foreach (int teamID in _downAITeam)
        {
            ai = new PlayerAI(teamID, _teamAICardDic[teamID]);
            _aiList.Add(ai);
            _playerAIDic[ai.TeamID] = ai;
        }
    }
    #endregion

    #region 公共方法
    /// <summary>
    /// 启动AI控制
    /// </summary>
    public void Start()
    {
        if (Global.IsAI)
        {
            isStart = true;
        }

        // The listener is attached even when Global.IsAI is false, so AIs are still removed when
        // players join, although they are never updated.
        TeamModel.Instance.AddEventListener(TeamEvent.PLAYER_ADD, OnAddPlayer);
    }

    /// <summary>
    /// 停止AI控制
    /// </summary>
    public void Stop()
    {
        isStart = false;
        TeamModel.Instance.RemoveEventListener(TeamEvent.PLAYER_ADD, OnAddPlayer);
        foreach (PlayerAI ai in _aiList)
        {
            ai.Dispose();
        }
        _aiList.Clear();
        _playerAIDic.Clear();
    }

    /// <summary>
    /// 更新
    /// </summary>
    public void Update()
    {
        if (!isStart)
        {
            return;
        }

        foreach (PlayerAI ai in _aiList)
        {
            ai.Update();
        }
    }
    #endregion

    #region 事件监听
    /// <summary>
    /// 添加队伍
    /// </summary>
    /// <param name="evt"></param>
    private void OnAddPlayer(BaseEvent evt)
    {
        int teamID = (int)evt.EventObj;
        if (_upAITeam.Contains(teamID))
        {
            _upAITeam.Remove(teamID);
        }
        if (_downAITeam.Contains(teamID))
        {
            _downAITeam.Remove(teamID);
        }
        // The joining team must still have an AI in _playerAIDic; otherwise the lookup throws.
        PlayerAI ai = _playerAIDic[teamID];
        _playerAIDic.Remove(ai.TeamID);
        // The removed AI is dropped from the update list and disposed.
        _aiList.Remove(ai);
        ai.Dispose();
    }
    #endregion

    #region 功能方法
    /// <summary>
    /// 配置ai状态
    /// </summary>
    private void Config()
    {
        _teamAICardDic = new Dictionary<int, List<uint>>();
        // Each list holds eight card ids handed to the matching team's PlayerAI.
        _teamAICardDic[1] = new List<uint>() { 100101, 200101, 300101, 100201, 200201, 300201, 100301, 200201 };
        _teamAICardDic[2] = new List<uint>() { 100201, 200201, 300201, 100301, 200301, 300301, 100401, 200401 };
        _teamAICardDic[3] = new List<uint>() { 100301, 200301, 300301, 100401, 200401, 300401, 100501, 200101 };
        _teamAICardDic[4] = new List<uint>() { 100401, 200401, 300401, 100501, 200101, 300101, 100101, 200101 };
        _teamAICardDic[5] = new List<uint>() { 100501, 200101, 300101, 100101, 200201, 300201, 100201, 200301 };
        _teamAICardDic[6] = new List<uint>() { 100101, 200201, 300201, 100201, 200301, 300301, 100301, 200401 };
    }
    #endregion
}
