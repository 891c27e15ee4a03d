/*
 * Drives the networked battle. Show logs in to the game server instead of running the local setup.
 * The login result supplies the local team, other players, card list and tower objects, and then
 * the map is set up and moved to the home battlefield. After 1.5 seconds a start UI appears, and
 * its COMPLETE event calls Start. Sudden death from the server opens every battlefield and rail,
 * and the empty input hooks mean no local AI runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OnlineBattleStage : BattleStage {

    private UIBattleStart _startUI;

    public OnlineBattleStage() {
        _sceneName = "BattleMapScene";
    }

    protected override void SetGameModel() {
        Global.IsSingleMode = false;
    }

    public override void Show () {
        // base.Show is not called here; _isShow is set directly before the login request goes out.
        _isShow = true;
        usercmd.MsgLogin loginCmd = new usercmd.MsgLogin ();
        loginCmd.name = LoginManager.Name;
        loginCmd.key = LoginManager.GameServerInfo.Key;
        loginCmd.carrer = 1;
        SocketManager.AddCmdListener (usercmd.MsgType.Login, OnGameServerLoginSuccess);
        SocketManager.Send (usercmd.MsgType.Login, loginCmd);
    }

    private void OnGameServerLoginSuccess (BaseEvent evt) {
        DebugConsole.Instance.Log ("Game Server Login Success!!!");
        SocketManager.RemoveCmdListener (usercmd.MsgType.Login, OnGameServerLoginSuccess);
        BattleCmdListener.Instance.Setup ();
        //初始化战场中的对手数据
        usercmd.MsgLoginResult msg = ((SocketEvent)evt).GetData <usercmd.MsgLoginResult>();
        // The team must come from the server before SetUpMap, which builds the forbidden model
        // from MyTeamID.
        TeamModel.Instance.SetMyTeamID (msg.Self.index);
        foreach(usercmd.MsgPlayer player in msg.Others) {
            TeamModel.Instance.AddPlayer (player.index, player.name);
        }
        
        
        CardLibrary.CardList = msg.HeroIds;
        Global.ActorModel.CardCon.InitCards ();
        SetUpMap ();
        //创建战斗中的建筑NPC
        foreach(usercmd.MsgSceneObj obj in msg.Objs) {
            NpcInfo info = new NpcInfo ();
            // Server positions are mirrored when the local team sits on the reversed side.
            Vector2 p = TeamModel.Instance.SwitchServerPixelPos (new Vector2 (obj.realposx, obj.realposz));
            info.bornPX = p.x;
            info.bornPY = p.y;
            info.id = (uint)obj.TemplateId;
            info.serverID = obj.Id;
            info.teamID = obj.battlepos;
            NPCManager.CreateTower (info);
        }
        PopManager.ShowSimpleItem ("3V3模式竞技场", POP_TYPE.normal, 2.5f);
        SocketManager.AddCmdListener (usercmd.MsgType.SuddenlyDie, OnStartSuddenlyDie);
        map.AddEvent();
        map.MoveToHomeBattle (); 
        SetTimeout.Start (ShowBattleStartUI, 1.5f, true);
    }

    private void ShowBattleStartUI () {
        _startUI = new UIBattleStart ();
        _startUI.AddEventListener (BaseEvent.COMPLETE, OnGameStart);
    }

    /// <summary>
    /// The start UI is disposed and nulled first, so Dispose's null check skips it afterwards.
    /// </summary>
    protected void OnGameStart (BaseEvent evt) {
        _startUI.RemoveEventListener (BaseEvent.COMPLETE, OnGameStart);
        _startUI.Dispose ();
        _startUI = null;
        Start ();
    }

    private void OnStartSuddenlyDie (BaseEvent evt) {
        TeamModel.Instance.OpenAllBattle ();
        _rail.OpenAll ();
        Debug.Log ("突然死亡！<<=================");
    }

    protected override void SetUpInPut() {
        
    }

    protected override void ClearInput() {
        
    }

    public override void Dispose () {
        SocketManager.RemoveCmdListener (usercmd.MsgType.SuddenlyDie, OnStartSuddenlyDie);
        if (_startUI != null) {
            _startUI.Dispose ();
        }
        base.Dispose ();
    }
} 
