/*
 * Runs the local 3v3 battle. Init builds the time controller, player model and map, and the player
 * model's COMPLETE event triggers Show. Show assigns a random team, lays out the map and towers,
 * and after a delay tweens the map, which leads to Start and the beginning of play. Update drives
 * NPCs, bullets, microphone, clock, player and AI only while _battleIsOver is false. Tower deaths
 * feed TeamModel scores and rail openings until a side reaches the end total or time runs out.
 * Hide unregisters listeners and tears down managers, pools and UI, and subclasses change mode,
 * input and startup through the virtual hooks.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BattleStage : BaseStage {

    /// <summary>
    /// Gates Update: it is set true in Init, cleared only in Start, and set again on game end, time
    /// over and Hide.
    /// </summary>
    protected bool _battleIsOver;
    //Map------
    protected BattleMap map;
    protected BattleRail _rail;

    private BattlePlayerModel playerModel;
    private BattleTimeController _timeCon;

    private Transform _unitUIRoot;

    private BattleForbidArea _forbidArea;
    private ForbiddenAreaModel _forbidModel;
    private PlayerAIController _playerAIControl;

    private GameObject _unitLayer;

    private UITeamScoreAdd _upTeamScoreAddUI;
    private UITeamScoreAdd _downTeamScoreAddUI;

    private UIPlayerJoinState _playerStateUI;

    public BattleStage() {
        _sceneName = "BattleMapScene";
    }

    protected virtual void SetGameModel() {
        Global.IsSingleMode = true;
    }

    public override void Init() {
        SetGameModel();
        Debug.Log("Stage Init");
        _battleIsOver = true;
        MapData.Instance.LoadMapXmlData (1001);
        _timeCon = new BattleTimeController ();
        _timeCon.AddEventListener (BattleTimeEvent.TIME_OVER, OnTimeOver);
		_timeCon.AddEventListener (BattleTimeEvent.ADDITIONAL_TIME, OnAdditionalTime);
        BattleCommonManager.Setup(_timeCon);
        playerModel = new BattlePlayerModel();
        Global.ActorModel = playerModel;
        map = new BattleMap();
        BattleCommonManager.currentMap = map;
        // Show waits until the player model reports COMPLETE, so Init returns before any team or
        // map setup happens.
        playerModel.AddEventListener(BaseEvent.COMPLETE, onPlayerModeInit);
        playerModel.Init();
        playerModel.CardCon.AddEventListener(BattleCardEvent.SELECT_CARD, OnCardSelected);
        playerModel.CardCon.AddEventListener(BattleCardEvent.USE_CARD, OnCardUsed);

    }

    private void onPlayerModeInit(BaseEvent e) {
        Show();
    }

    public override void Update() {
        if (_battleIsOver) return;
        NPCManager.Update();
        BulletManager.Update();
        MicPhoneManager.Instance.Update();
        _timeCon.Update();
        playerModel.Update();
        if(_playerAIControl != null)_playerAIControl.Update ();
        // The unit UI root is realigned after the managers update each frame, so unit overlays
        // follow the map as it moves.
        _unitUIRoot.localPosition = map.MapPostion;
    }

    public override void Hide() {
        base.Hide();
        _timeCon.RemoveEventListener (BattleTimeEvent.TIME_OVER, OnTimeOver);
		_timeCon.RemoveEventListener (BattleTimeEvent.ADDITIONAL_TIME, OnAdditionalTime);
        _timeCon.Dispose();
        playerModel.RemoveEventListener(BaseEvent.COMPLETE, onPlayerModeInit);
        playerModel.CardCon.RemoveEventListener(BattleCardEvent.SELECT_CARD, OnCardSelected);
        playerModel.CardCon.RemoveEventListener(BattleCardEvent.USE_CARD, OnCardUsed);

        // Cancels a pending ScanMap so a scan scheduled by Show cannot fire after teardown.
        SetTimeout.Clear (ScanMap);
        NPCManager.Clear ();
        BulletManager.Clear ();

        _battleIsOver = true;
        TeamModel.Instance.Clear ();

        ClearInput ();

        Dispose ();
        Debug.Log ("battle Stage over");
    }

    /// <summary>
    /// The null checks cover objects made in Show or Start, which are absent when the stage is
    /// hidden before the battle begins; Global.ActorModel is the playerModel assigned in Init.
    /// </summary>
    public override void Dispose () {
        LoaderManager.UnloadAll ();
        PoolManager.DisposeBullets ();
        PoolManager.DisposeBattleGameObjects ();
        PoolManager.DisposeEffects ();
        if(_playerStateUI != null)_playerStateUI.Dispose ();
        if(_downTeamScoreAddUI != null)_downTeamScoreAddUI.Dispose ();
        if(_upTeamScoreAddUI != null)_upTeamScoreAddUI.Dispose ();
        Global.ActorModel.Dispose ();
        map.Dispose ();
        if(_forbidArea != null)_forbidArea.Dispose ();
        // _forbidModel is created in SetUpMap, so it is still null if Hide runs before Show.
        if(_forbidModel != null)_forbidModel.Dispose ();
        if(_rail != null)_rail.Dispose ();
    }

    public override void Show() {
        base.Show();
        // Random.Range with int bounds excludes the maximum, so the team ID is 1 through 6; it
        // must be set before SetUpMap, which reads MyTeamID.
        int teamID = UnityEngine.Random.Range(1, 7);
        TeamModel.Instance.SetMyTeamID (teamID);

        SetUpMap ();
        // Runs after SetUpMap, so NPCManager already has its layers when towers are created.
        AddTower ();
        PopManager.ShowSimpleItem ("3v3玩家不足\n需等待6名玩家才能开始", POP_TYPE.normal, 3);
        // Play does not start yet: after 2 seconds the map is scanned, and Start runs only once
        // the map tween completes.
        SetTimeout.Start (ScanMap, 2f, true);
    }

    /// <summary>
    /// Starts the clock and builds the forbidden-area model for the local team, so TeamModel's team
    /// must already be set. The unit UI root stays inactive until Start, and the NPC and bullet
    /// managers are parented to the scene's Objects layer.
    /// </summary>
    protected void SetUpMap () {
        _timeCon.Start ();

        _unitLayer = GameObject.Find ("Objects");

        _forbidModel = new ForbiddenAreaModel (TeamModel.Instance.MyTeamID);
        map.Show(_forbidModel);
        _unitUIRoot = BattleCommonManager.UIRoot.FindChild ("BattleUnitUI").transform;
        _unitUIRoot.localPosition = map.MapPostion;
        _unitUIRoot.gameObject.SetActive (false);

        NPCManager.SetUp (_unitLayer.transform, _unitUIRoot);
        BulletManager.SetUp (_unitLayer.transform);
        _rail = new BattleRail (_unitLayer.transform);
    }

    private void ScanMap () {
        // The listener is removed in OnShowMapComplete, so each scan handles one COMPLETE.
        map.AddEventListener (BaseEvent.COMPLETE, OnShowMapComplete);
        map.AddEvent();
        map.TweenMap();
    }

    private void OnShowMapComplete (BaseEvent evt) {
        map.RemoveEventListener (BaseEvent.COMPLETE, OnShowMapComplete);
        Start ();

        _playerStateUI = new UIPlayerJoinState ();
        LoginManager.MatchTeam ();
    }

    /// <summary>
    /// Begins play: shows the player, clears _battleIsOver, activates the unit UI, creates the
    /// forbidden-area view and both score popups, subscribes to enemy tower deaths, then hands
    /// input to SetUpInPut.
    /// </summary>
    protected virtual void Start () {
        PopManager.ShowSimpleItem ("开战!", POP_TYPE.normal, 1.5f);
        playerModel.Show();
        _battleIsOver = false;
        _unitUIRoot.gameObject.SetActive (true);

        _forbidArea = new BattleForbidArea (_forbidModel);

        _upTeamScoreAddUI = new UITeamScoreAdd (EnumTeamLocale.UP);
        _upTeamScoreAddUI.Parent = BattleCommonManager.UIRoot;
        _upTeamScoreAddUI.Position = new Vector3 (UIUtil.WIDTH / 2, 980, 0);

        _downTeamScoreAddUI = new UITeamScoreAdd (EnumTeamLocale.DOWN);
        _downTeamScoreAddUI.Parent = BattleCommonManager.UIRoot;
        _downTeamScoreAddUI.Position = new Vector3 (UIUtil.WIDTH / 2, 580, 0);
        NPCManager.AddEventListener (NPCEvent.ENEMY_TOWER_DEAD, OnEnemeyTowerDead);

        SetUpInPut();
    }

    protected virtual void SetUpInPut() {
        _playerAIControl = new PlayerAIController ();
        _playerAIControl.Start ();

    }

    protected virtual void ClearInput() {
        if (_playerAIControl != null) _playerAIControl.Stop ();
    }

    /// <summary>
    /// Spawns a tower for every grid node, looked up by its "col,row" key, whose miBuildingID is
    /// not -1. Rows below 16 go to the down side and the rest to the up side. The owner is that
    /// side's list entry at the column's battle index, and mirror columns get a different NPC id.
    /// For example, a building at row 3 in a non-mirror column gets id 88801 and
    /// DownTeamList[battleIndex].
    /// </summary>
    private void AddTower () {

        for (int i = 0; i < MapUtil.COL_GRID_TOTAL; i++)
        {
            for (int j = 0; j < MapUtil.ROW_GRID; j++)
            { 
                GridNode gridNode = MapData.Instance.mCurMapIDInfo.mDicGridNodeInfo[i + "," + j];
                if (gridNode.miBuildingID != -1)
                {
                    NpcInfo info = new NpcInfo ();
                    info.bornGridX = gridNode.miCol;
                    info.bornGridY = gridNode.miRow;
                    Vector2 p = MapUtil.GetPixcelPos(info.bornGridX, info.bornGridY);
                    info.bornPX = p.x;
                    info.bornPY = p.y;
                    int battleIndex = MapUtil.GetBattleIndex (gridNode.miCol);
                    if(gridNode.miRow < 16) {
                        info.teamID = TeamModel.Instance.DownTeamList [battleIndex];
                        if(MapUtil.BATTLE_MIRROR_COL.Contains(gridNode.miCol)) {
                            info.id = 66601; 
                        } else {
                            info.id = 88801;   
                        }
                    } else {
                        info.teamID = TeamModel.Instance.UpTeamList [battleIndex]; 
                        if(MapUtil.BATTLE_MIRROR_COL.Contains(gridNode.miCol)) {
                            info.id = 77701; 
                        } else {
                            info.id = 99901;   
                        }
                    }
                    NPCManager.CreateTower (info);      
                }
            } 
        }
    }

    /// <summary>
    /// Points go to the team opposite the tower's owner. Towers with id 66601 or 77701 award 3
    /// points and open the owner's home battlefield and the rail for that tower; any other tower
    /// awards 1. For example, if team 2 loses such a tower and its opposite is 5, team 5's slot
    /// becomes 3.
    /// </summary>
    private void OnEnemeyTowerDead (BaseEvent evt) {
        NPC npc = (NPC)evt.EventObj;

        int teamID = TeamModel.Instance.GetOppositeTeamID (npc.Info.teamID);
        int battleIndex = TeamModel.Instance.GetHomeBattleIndex (npc.Info.teamID);

        if(npc.Definition.id == 66601 || npc.Definition.id == 77701) {
            TeamModel.Instance.AddScore (teamID, 3);
            TeamModel.Instance.AddOppenedBattle (battleIndex);
            _rail.Open(npc);
        }else{
            TeamModel.Instance.AddScore (teamID, 1);
        }

        int towerType = MapUtil.GetTowerType ((int)npc.GridPos.x);
        // When an up-team tower falls, its area leaves the forbidden model and the down popup
        // shows; otherwise only the up popup shows.
        if (TeamModel.Instance.IsUpTeam (npc.Info.teamID)) {
            _forbidModel.RemoveTowerArea (npc.Info.teamID, towerType);
            _downTeamScoreAddUI.Show ();
        } else {
            _upTeamScoreAddUI.Show ();
        } 

        // The game ends when a side reaches 9 points, which is 3 battlefields at 3 points each, or
        // a total that skips past 9.
        if(TeamModel.Instance.UpTeamTotalScore >= 9 || TeamModel.Instance.DownTeamTotalScore >= 9) {
            // Update stops at once, but the result panel waits for the scoring side's popup to
            // finish.
            _battleIsOver = true;
            if(TeamModel.Instance.IsUpTeam(npc.Info.teamID)) {
                _downTeamScoreAddUI.AddEventListener (BaseEvent.COMPLETE, OnShowResultPanel);
            } else {
                _upTeamScoreAddUI.AddEventListener (BaseEvent.COMPLETE, OnShowResultPanel);  
            }
            ClearInput ();
        }
    }

    /// <summary>
    /// Only single mode opens the panel on this path.
    /// </summary>
    private void OnShowResultPanel (BaseEvent evt) {
        if (Global.IsSingleMode) {
            new BattleResultPanel ();
        }
    }

    /// <summary>
    /// Time over shows the result panel in both modes.
    /// </summary>
    private void OnTimeOver (BaseEvent evt) {
        new BattleResultPanel ();
        ClearInput ();
        _battleIsOver = true;
    }

	//战斗加时
	private void OnAdditionalTime(BaseEvent evt) {
        // Extra time opens every battlefield in TeamModel; the rail opens all only in single mode.
        TeamModel.Instance.OpenAllBattle ();
        if (Global.IsSingleMode) {
            _rail.OpenAll ();
        }
	}

    /// <summary>
    /// _forbidArea exists only after Start, so card selection before the battle begins is ignored;
    /// magic cards pass true to Show.
    /// </summary>
    private void OnCardSelected (BaseEvent evt) {
        if (_forbidArea != null) {
            var type = ((BattleCardEvent)evt).CardInfo.type;
            _forbidArea.Show (type == NPCType.MAGIC);
        }
    }

    private void OnCardUsed (BaseEvent evt) {
        if (_forbidArea != null) {
            _forbidArea.Hide ();
        }
    }

    public override EnumStageType GetSType () {
        return EnumStageType.BATTLE;
    }
} 
