/*
 * Holds team state for six teams on two sides. SetMyTeamID arranges teams 1–6 into up and down
 * lists relative to the local team and resets scores, opened battlefields, each team's reachable
 * battlefields and opponents, and names. Scoring, opening and lookups index these lists by battle
 * index, which is a team's position in its side's list. The model is a lazily created singleton
 * that also adds players announced by the server and dispatches TeamEvent notices for players,
 * openings and scores.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TeamEvent : BaseEvent {

	public static string PLAYER_ADD = "playerAdd";
	public static string OPEN_BATTLE = "openBattle";
	public static string SCORE_UPDATE = "scoreUpdate";

    public TeamEvent(string type, System.Object eventObj = null) : base(type, eventObj) {

	}
}

public class TeamModel : EventDispatcher {

    public int MAX_SCORE = 3;
    public int TEAM_COUNT = 6;

	//红蓝战队
	private List<int> _teamB = new List<int>{4,5,6};
	private List<int> _teamA = new List<int>{1,2,3};
	//队服颜色
	private List<Color> _downTeamColor = new List<Color>{new Color (60f/255,210f/255,245f/255,1), new Color (60f/255,152f/255,245f/255,1), new Color (79f/255,60f/255,245f/255,1)};
	private List<Color> _upTeamColor = new List<Color>{new Color (1f,126f/255,57f/255,1), new Color (1f,26f/255,148f/255,1), new Color (1f,26f/255,26f/255,1)};

	//上下队伍列表
	private List<int> _upTeamList;
	private List<int> _downTeamList;

	//玩家列表
	private List<int> _playerList;
	private int _myTeamID;
	private int _homeBattleIndex;

	//总积分
	private List<int> _upTeamScore;
	private List<int> _downTeamScore;
	//开战的战场
	private List<int> _openedBattle;
	//当前队通向的战场
	private Dictionary<int, List<int> > _throughBattleDic;
	//当前队通向的队伍
	private Dictionary<int, List<int> > _throughTeamDic;
    //是否转换（应服务器端发来数据需求）
    private bool _isReverse;

    /// <summary>
    /// Name per team ID, filled in SetMyTeamID and overwritten by AddPlayer.
    /// </summary>
    private Dictionary<int, string> _teamNameDic;

	//单例
	private static TeamModel _instance;

	/// <summary>
	/// Registers the server AddPlayer listener once, when Instance first creates the model.
	/// </summary>
	private TeamModel() {
        
        SocketManager.AddCmdListener (usercmd.MsgType.AddPlayer, OnAddPlayer);
	}

    public static TeamModel Instance {
        get 
        {
            if (_instance == null) 
            {
                _instance = new TeamModel ();
            }
            return _instance; 
        }
    }

    private void OnAddPlayer (BaseEvent evt) {
        usercmd.MsgAddPlayer msg = ((SocketEvent)evt).GetData <usercmd.MsgAddPlayer>();
        AddPlayer (msg.player.index, msg.player.name);
    }

	public void SetMyTeamID (int myTeamID) {
        DebugManager.SetTeam (myTeamID);
        _myTeamID = myTeamID;
        _isReverse = false;
        _playerList = new List<int>();
        _playerList.Add (_myTeamID);
        
        _upTeamList = new List<int> ();
        _downTeamList = new List<int> ();
        // For teams 1–3, down is the same list object as _teamA and up is _teamB. Otherwise copies
        // are reversed and _isReverse is set. For example, team 5 gives down [6,5,4] and up
        // [3,2,1], so its home index is 1 and its opponent is 2. Team 2 gives down [1,2,3] and up
        // [4,5,6], with home index 1 and opponent 5.
        if (_teamA.Contains (myTeamID)) {
            _downTeamList = _teamA;
            _upTeamList = _teamB;
        } else {
            _isReverse = true;
            _downTeamList.AddRange (_teamB);
            _upTeamList.AddRange (_teamA);
            _downTeamList.Reverse ();
            _upTeamList.Reverse ();
        }
        _homeBattleIndex = GetHomeBattleIndex (_myTeamID);

        _upTeamScore = new List<int> () {0, 0, 0};
        _downTeamScore = new List<int> () {0, 0, 0};

		_openedBattle = new List<int> ();
		_throughBattleDic = new Dictionary<int, List<int> > ();
		_throughTeamDic = new Dictionary<int, List<int>>();
        _teamNameDic = new Dictionary<int, string> ();
        // Each team starts reaching only its home battlefield and its opposite team; names default
        // to a placeholder except the local player's.
        for (int i = 1; i <= TEAM_COUNT; i++) {
            _throughBattleDic.Add (i, new List<int> () { GetHomeBattleIndex (i) });
			_throughTeamDic.Add(i, new List<int>() { GetOppositeTeamID (i)});
            if (i == myTeamID) {
                _teamNameDic.Add (i, LoginManager.Name);
            } else {
                _teamNameDic.Add (i, "球球训练师");
            }
		}

        RemoveAllEventListender ();
    }

    public void Clear () {
        RemoveAllEventListender ();
    }

    //本地坐标转换成服务器端坐标
    public Vector2 SwitchServerGridPos (Vector2 gridPos) {
        // Positions are mirrored only when SetMyTeamID reversed the side lists; otherwise they are
        // returned unchanged.
        if (_isReverse) {
            return MapUtil.GetMirrorGridPos (gridPos);
        }
        return gridPos;
    }

    public bool IsReverse {
        get { return _isReverse; }
    }

    public Vector2 SwitchServerPixelPos (Vector2 pixelPos) {
        if (_isReverse) {
            return MapUtil.GetMirrorPixelPos (pixelPos);
        }
        return pixelPos;
    }

	//是否上队
	 public bool IsUpTeam (int teamID) {
       return _upTeamList.Contains (teamID);
    }

    public void AddPlayer (int teamID, string name) {
        // A duplicate team ID returns early with no event; a new player's name replaces the
        // placeholder.
        if (_playerList.Contains (teamID)) {
            return;
        }
        _playerList.Add (teamID);
        _teamNameDic [teamID] = name;
        DispatchEvent (new TeamEvent (TeamEvent.PLAYER_ADD, teamID));
    }

    public string GetPlayerName (int teamID) {
        return _teamNameDic [teamID];
    }

    /// <summary>
    /// Records the opened battlefield at the front, then recomputes each team's reachable
    /// battlefields and opponents. For every opened battlefield, a team that already reaches it
    /// gains its neighbours, and a team reaching a neighbour gains the battlefield itself. Each
    /// added battlefield also adds the opposing side's team at that index. The inner loop bound is
    /// fixed at the start, so entries appended during a pass are not scanned in that pass.
    /// Duplicate indices are ignored.
    /// </summary>
    public void AddOppenedBattle (int index) {
        if (_openedBattle.Contains (index)) {
            return;
        }
        _openedBattle.Insert (0, index);
        for (int key = 1; key <= TEAM_COUNT; key++) {
            List<int> battleList = _throughBattleDic [key];
            List<int> teamList = _throughTeamDic [key];
            foreach (int i in _openedBattle) {
                for (int j = battleList.Count, m = 0; m < j; m++) {
                    if (battleList [m] == i) {
                        List<int> neighbourIndexList = MapUtil.GetNeighbourBattleIndex (i);
                        foreach (int value in neighbourIndexList) {
                            if (!battleList.Contains (value)) {
                                battleList.Add (value);
                                if (IsUpTeam (key)) {
                                    teamList.Add (_downTeamList[value]);
                                } else {
                                    teamList.Add (_upTeamList[value]);
                                }
                            }
                        }
                    } else if (MapUtil.IsNeighbourBattle (battleList [m], i) && !battleList.Contains (i)) {
                        battleList.Add (i);
                        if (IsUpTeam (key)) {
                            teamList.Add (_downTeamList[i]);
                        } else {
                            teamList.Add (_upTeamList[i]);
                        }
                    }
                }
            }

            // The popup shows only to the local team, and only once its reachable list contains
            // the new battlefield.
            if(key == MyTeamID && battleList.IndexOf (index) > -1) {
                PopManager.ShowSimpleItem ("可加入其他战场\n帮助队友继续战斗", POP_TYPE.normal, 3);
            }

        }
        DispatchEvent (new TeamEvent (TeamEvent.OPEN_BATTLE));
    }

    /// <summary>
    /// Every team comes to reach all BATTLE_COUNT battlefields and each opposite-side team at those
    /// indices, while _openedBattle and IsBattleOpen stay unchanged.
    /// </summary>
    public void OpenAllBattle () {
        for (int key = 1; key <= TEAM_COUNT; key++) {
            List<int> battleList = _throughBattleDic[key];
            List<int> teamList = _throughTeamDic[key]; 
            battleList.Clear ();
            teamList.Clear ();
            for(int i = 0; i < MapUtil.BATTLE_COUNT; i++) {
                battleList.Add(i);
                if (IsUpTeam (key)) {
                    teamList.Add (_downTeamList[i]);
                } else {
                    teamList.Add (_upTeamList[i]);
                }
            }
        }
        DispatchEvent (new TeamEvent (TeamEvent.OPEN_BATTLE));
    }

    public bool IsBattleOpen (int battleIndex) {
        return _openedBattle.Contains (battleIndex);
    }

    public List<int> GetThroughBattle (int teamID) {
        return _throughBattleDic [teamID];
    }

    public List<int> GetThroughTeam (int teamID) {
        return _throughTeamDic [teamID];
    }

    /// <summary>
    /// A team in neither list gets 0.
    /// </summary>
    public int GetHomeBattleIndex (int teamID) {
        if (_upTeamList.Contains (teamID)) {
            return _upTeamList.IndexOf (teamID);
        } else if (_downTeamList.Contains (teamID)) {
            return _downTeamList.IndexOf (teamID);
        }
        return 0;
    }

	public Color GetTeamColor (int teamID) {
		if (_upTeamList.Contains (teamID)) {
			return _upTeamColor [_upTeamList.IndexOf (teamID)];
		} else {
			return _downTeamColor [_downTeamList.IndexOf (teamID)];
		}
	}

    /// <summary>
    /// The opponent is the team at the same index on the other side.
    /// </summary>
    public int GetOppositeTeamID (int teamID) {
        int oppositeTeamID;
        if (IsUpTeam (teamID)) {
            oppositeTeamID = _downTeamList [_upTeamList.IndexOf (teamID)];
        } else {
            oppositeTeamID = _upTeamList [_downTeamList.IndexOf (teamID)];
        }
        return oppositeTeamID;
    }

    /// <summary>
    /// A 1-point award adds to the team's slot, and any other value overwrites it. For example, a
    /// slot at 2 after two towers becomes 3, not 5, after a 3-point award. Teams not in the up list
    /// are looked up in the down list.
    /// </summary>
    public void AddScore (int teamID, int score) {
		int index = _upTeamList.IndexOf (teamID);
        if (index > -1) {
			if (score == 1) {
				_upTeamScore [index] += score;
			} else {
				_upTeamScore [index] = score;
			}
		} else {
			index = _downTeamList.IndexOf (teamID);
			if (score == 1) {
				_downTeamScore [index] += score;
			} else {
				_downTeamScore [index] = score;
			}
		}
        DispatchEvent (new TeamEvent (TeamEvent.SCORE_UPDATE));
	}

    /// <summary>
    /// Sums the three per-battlefield slots, giving the same value as GetUpTeamScore.
    /// </summary>
    public int UpTeamTotalScore {
        get {
            int totalScore = 0;
            foreach (int item in _upTeamScore) {
                totalScore += item;
            }
            return totalScore;
        }
    }

    public int DownTeamTotalScore {
        get {
            int totalScore = 0;
            foreach (int item in _downTeamScore) {
                totalScore += item;
            }
            return totalScore;
        }
    }

    /// <summary>
    /// True when either side's slot at the team's home battle index equals MAX_SCORE.
    /// </summary>
    public bool IsSingleFinish(int teamID) {
        int homeIndex = GetHomeBattleIndex (teamID);
        if (UpTeamScore [homeIndex] == MAX_SCORE || DownTeamScore [homeIndex] == MAX_SCORE) {
            return true;
        }
        return false;
    }

	public int GetUpTeamScore() {
		int totalScore = 0;
		foreach (int item in _upTeamScore) {
			totalScore += item;
		}
		return totalScore;
	}

	public int GetDownTeamScore() {
		int totalScore = 0;
		foreach (int item in _downTeamScore) {
			totalScore += item;
		}
		return totalScore;
	}

    public List<int> UpTeamList {
        get { return _upTeamList; }
    }

    public List<int> DownTeamList {
        get { return _downTeamList; }
    }

    public List<int> PlayerList {
        get { return _playerList; }
    }

    public int MyTeamID {
        get { return _myTeamID; }
    }

    public int HomeBattleIndex {
        get { return _homeBattleIndex; }
    }

    public List<int> UpTeamScore {
        get { return _upTeamScore; }
    }

    public List<int> DownTeamScore {
        get { return _downTeamScore; }
    }

}
