// Game server part of the stand-in server: a room per match, login, heartbeat, cards paid with water, voice turns; the operator console pushes the rest.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Xml;
using ProtoBuf;
using UnityEngine;
using usercmd;

namespace Server;

static class GameServer
{
	const int StartWater = 5, MaxWater = 10, RoomSeconds = 180, SpeakSeconds = 5;
	const string Help = @"console commands (sent to every player in the room started last):
  path ID SPEED CELL...          NpcPath (cells = row*55+col)
  move ID SPEED                  NpcMoveCmd
  lead ID SKILL TARGET           NpcSkillLead
  hp ID SKILL TARGET HPDEC...    HpDecCmd (pairs of target and hp lost)
  kill ID                        KillObj
  ball ID DEST TYPE CELL         SkillBallSt
  launch SKILL SX SZ EX EZ TEAM  SkillLaunchSt (pixel positions)
  double                         BeginDoubleWater (water then comes twice as fast)
  sudden                         SuddenlyDie
  end                            EndRoom
  time SECONDS                   SyncRoomTime
  speak ID NAME SECONDS          SpeakUser
  error CODE                     ErrorMsg (1 no card, 2 no water, 3 bad cell)
  test1 VAL, test2 VAL           TestMsgOne / TestMsgTwo (the client echoes them)";

	// The rooms in the order the matches started; the first takes game logins without a team server key.
	static List<Room> _rooms = new List<Room> { new Room() };
	static Stopwatch _clock = Stopwatch.StartNew();
	static uint _nextId = 1000;
	static List<MsgSceneObj> _towers;
	static NPCConfig _npcConfig;

	static double Now
	{
		get { return _clock.Elapsed.TotalSeconds; }
	}

	public static void Handle(Peer peer, int cmd, MemoryStream body)
	{
		switch ((MsgType)cmd)
		{
			case MsgType.Login:
				Login(peer, Serializer.Deserialize<MsgLogin>(body));
				break;
			case MsgType.HeartBeat:
				peer.Send(MsgType.HeartBeat);
				break;
			case MsgType.NpcAdd:
				AddNpc(peer, Serializer.Deserialize<ReqAddNpc>(body));
				break;
			case MsgType.ToSpeak:
				Speak(peer);
				break;
			case MsgType.TestMsgOne:
				Program.Log("test echo one: " + Serializer.Deserialize<ReqTestOne>(body).Val);
				break;
			case MsgType.TestMsgTwo:
				Program.Log("test echo two: " + Serializer.Deserialize<ReqTestTwo>(body).Val);
				break;
		}
	}

	/// <summary>A room for the players of a match that the team server starts.</summary>
	public static Room NewRoom()
	{
		Room room = new Room();
		_rooms.Add(room);
		return room;
	}

	public static void Closed(Peer peer)
	{
		peer.Room?.Players.Remove(peer);
		Program.Log("game link closed" + (peer.Name != null ? ": " + peer.Name : ""));
	}

	static void Login(Peer peer, MsgLogin login)
	{
		(Account Account, Room Room) seat;
		if (!TeamServer.GameKeys.TryGetValue(login.key ?? "", out seat))
		{
			seat = (Account.Get(login.name), _rooms[0]);
		}
		Room room = seat.Room;
		if (room.Players.Count == 0)
		{
			room.Start = Now;
			room.WaterGap = 3;
			room.SpeakEnd = 0;
		}
		int index = 1;
		while (room.Players.Exists(p => p.Index == index))
		{
			index++;
		}
		if (index > 6)
		{
			peer.Send(MsgType.Login, new MsgLoginResult { ok = false, Self = new MsgPlayer { name = login.name } });
			Program.Log("game login refused, room full: " + login.name);
			return;
		}
		Account account = seat.Account;
		peer.Account = account;
		peer.Room = room;
		peer.Name = login.name;
		peer.Index = index;
		peer.Hand = new List<uint>(account.Groups[account.GroupIndex]);
		peer.Water = StartWater;
		peer.WaterTime = Now;

		MsgLoginResult result = new MsgLoginResult { ok = true, MapId = 1001, Self = Player(peer) };
		foreach (Peer other in room.Players)
		{
			result.Others.Add(Player(other));
		}
		result.HeroIds.AddRange(peer.Hand);
		result.Objs.AddRange(Towers());
		peer.Send(MsgType.Login, result);
		peer.Send(MsgType.VoiceInfo, new RetVoiceInfo { Address = "127.0.0.1:" + Program.GamePort, RoomId = 1 });
		peer.Send(MsgType.SyncRoomTime, new MsgSyncRoomTime { Lefttime = (uint)Math.Max(0, RoomSeconds - (Now - room.Start)) });
		foreach (Peer other in room.Players)
		{
			other.Send(MsgType.AddPlayer, new MsgAddPlayer { player = Player(peer) });
		}
		room.Players.Add(peer);
		Program.Log("game login: " + peer.Name + " (account " + account.Name + ") team " + index + ", deck " + account.GroupIndex);
	}

	static MsgPlayer Player(Peer peer)
	{
		return new MsgPlayer { id = peer.Account.Id, name = peer.Name, index = peer.Index };
	}

	// The 18 towers of map 1001 in the server's view (teams 1-3 below row 16), as BattleStage.AddTower places them.
	static List<MsgSceneObj> Towers()
	{
		if (_towers == null)
		{
			_towers = new List<MsgSceneObj>();
			XmlDocument map = new XmlDocument();
			map.Load(Path.Combine(EngineHost.ProjectRoot, "Assets/Resources/Xml/1001.xml"));
			foreach (XmlElement cell in map.SelectNodes("//*[@GridBuildID and @GridBuildID!='-1']"))
			{
				int col = int.Parse(cell.GetAttribute("Col"));
				int row = int.Parse(cell.GetAttribute("Row"));
				bool down = row < MapUtil.ROW_GRID / 2;
				bool main = MapUtil.BATTLE_MIRROR_COL.Contains(col);
				Vector2 pos = MapUtil.GetPixcelPos(col, row);
				_towers.Add(new MsgSceneObj
				{
					Id = (uint)_towers.Count + 1,
					TemplateId = down ? (main ? 66601 : 88801) : (main ? 77701 : 99901),
					realposx = (int)pos.x,
					realposz = (int)pos.y,
					battlepos = MapUtil.GetBattleIndex(col) + (down ? 1 : 4),
				});
			}
		}
		return _towers;
	}

	static NPCDef GetNpcDef(uint id)
	{
		if (_npcConfig == null)
		{
			_npcConfig = new NPCConfig();
			System.Collections.IEnumerator parse = _npcConfig.Parse(File.ReadAllBytes(Path.Combine(EngineHost.ProjectRoot, "Assets/StreamingAssets/Config/NPC.bytes")));
			while (parse.MoveNext())
			{
			}
		}
		return _npcConfig.GetNpcDef(id);
	}

	// Water grows by one every WaterGap seconds of the room up to MaxWater; a change is pushed to the player.
	static void Refill(Peer peer)
	{
		int water = peer.Water;
		while (peer.Water < MaxWater && Now - peer.WaterTime >= peer.Room.WaterGap)
		{
			peer.Water++;
			peer.WaterTime += peer.Room.WaterGap;
		}
		if (peer.Water >= MaxWater)
		{
			peer.WaterTime = Now;
		}
		if (peer.Water != water)
		{
			peer.Send(MsgType.UpdateWater, new UpdtWater { Id = peer.Account.Id, NumLeft = peer.Water });
		}
	}

	/// <summary>The server's clock (Program's timer): each player's water grows without a request.</summary>
	public static void Tick()
	{
		foreach (Room room in _rooms)
		{
			foreach (Peer peer in room.Players)
			{
				Refill(peer);
			}
		}
	}

	static void AddNpc(Peer peer, ReqAddNpc req)
	{
		Refill(peer);
		int slot = peer.Hand.IndexOf(req.Templateid);
		NPCDef def = slot >= 0 && slot < 4 ? GetNpcDef(req.Templateid) : null;
		uint error = 0;
		if (def == null)
		{
			error = ErrorCode.NOCARD;
		}
		else if (req.CellX >= MapUtil.COL_GRID_TOTAL || req.CellZ >= MapUtil.ROW_GRID)
		{
			error = ErrorCode.INVALIDPOS;
		}
		else if (peer.Water < def.cost)
		{
			error = ErrorCode.NOENOUGHWATER;
		}
		Program.Log(peer.Name + " places " + req.Templateid + " at " + req.CellX + "," + req.CellZ + ", water " + peer.Water + (error != 0 ? ": error " + error : ""));
		if (error != 0)
		{
			peer.Send(MsgType.ErrorMsg, new RetErrorMsg { RetCode = error });
			return;
		}
		peer.Water -= (int)def.cost;
		// The hand turns as CardController._DoUseCard: the next card (slot 4) takes the used one's
		// place, 5-7 move up and the used card goes last.
		peer.Hand.Add(req.Templateid);
		peer.Hand[slot] = peer.Hand[4];
		peer.Hand.RemoveAt(4);

		Vector2 pos = MapUtil.GetPixcelPos((int)req.CellX, (int)req.CellZ);
		MsgAddCellObj add = new MsgAddCellObj();
		for (uint i = 0; i < Math.Max(def.count, 1); i++)
		{
			add.objs.Add(new MsgSceneObj { Id = _nextId++, TemplateId = (int)req.Templateid, realposx = (int)pos.x, realposz = (int)pos.y, battlepos = peer.Index, speed = (int)def.speed });
		}
		SendAll(peer.Room, MsgType.NpcAdd, add);
		peer.Send(MsgType.RetSyncFightHero, new MsgSyncFightHero { TypeID = req.Templateid, NextID = peer.Hand[4] });
		peer.Send(MsgType.UpdateWater, new UpdtWater { Id = peer.Account.Id, NumLeft = peer.Water });
	}

	// One speaker at a time: a turn asked for while another runs is refused.
	static void Speak(Peer peer)
	{
		if (Now < peer.Room.SpeakEnd)
		{
			peer.Send(MsgType.ToSpeak, new RetToSpeak { RetCode = 1 });
			Program.Log("speak refused: " + peer.Name);
			return;
		}
		peer.Room.SpeakEnd = Now + SpeakSeconds;
		peer.Send(MsgType.ToSpeak, new RetToSpeak { RetCode = 0, Time = SpeakSeconds });
		SendAll(peer.Room, MsgType.SpeakUser, new RetSpeakUser { ID = peer.Account.Id, Name = peer.Name, NeedTm = SpeakSeconds, TotalTm = SpeakSeconds });
		Program.Log("speaks: " + peer.Name);
	}

	static void SendAll(Room room, MsgType cmd, object message = null)
	{
		foreach (Peer peer in room.Players)
		{
			peer.Send(cmd, message);
		}
	}

	static uint U(string text)
	{
		return uint.Parse(text);
	}

	// One operator console line, split into words; it goes to the room started last.
	public static void Command(string[] a)
	{
		if (a.Length == 0)
		{
			return;
		}
		Room room = _rooms[_rooms.Count - 1];
		switch (a[0])
		{
			case "help":
				Program.Log(Help);
				return;
			case "path":
				MsgPath path = new MsgPath { Id = U(a[1]), Speed = int.Parse(a[2]) };
				for (int i = 3; i < a.Length; i++)
				{
					path.Cells.Add(U(a[i]));
				}
				SendAll(room, MsgType.NpcPath, path);
				break;
			case "move":
				SendAll(room, MsgType.NpcMoveCmd, new MsgSceneObj { Id = U(a[1]), speed = int.Parse(a[2]) });
				break;
			case "lead":
				SendAll(room, MsgType.NpcSkillLead, new SkillLead { Id = U(a[1]), Skill = U(a[2]), Tarid = U(a[3]) });
				break;
			case "hp":
				NpcAttack attack = new NpcAttack { Id = U(a[1]), SkillId = U(a[2]) };
				for (int i = 3; i + 1 < a.Length; i += 2)
				{
					attack.list.Add(new NpcHpDec { Id = U(a[i]), HpDec = int.Parse(a[i + 1]) });
				}
				SendAll(room, MsgType.HpDecCmd, attack);
				break;
			case "kill":
				SendAll(room, MsgType.KillObj, new MsgKillCellObj { Id = U(a[1]) });
				break;
			case "ball":
				SendAll(room, MsgType.SkillBallSt, new SkillBall { Id = U(a[1]), Destid = U(a[2]), Type = U(a[3]), TagCellId = U(a[4]) });
				break;
			case "launch":
				SendAll(room, MsgType.SkillLaunchSt, new SkillLaunch { SkillID = U(a[1]), Start_cellx = int.Parse(a[2]), Start_cellz = int.Parse(a[3]), End_cellx = int.Parse(a[4]), End_cellz = int.Parse(a[5]), SelfBattlePos = U(a[6]) });
				break;
			case "double":
				room.WaterGap = 1.5;
				SendAll(room, MsgType.BeginDoubleWater);
				break;
			case "sudden":
				SendAll(room, MsgType.SuddenlyDie);
				break;
			case "end":
				SendAll(room, MsgType.EndRoom);
				break;
			case "time":
				SendAll(room, MsgType.SyncRoomTime, new MsgSyncRoomTime { Lefttime = U(a[1]) });
				break;
			case "speak":
				room.SpeakEnd = Now + U(a[3]);
				SendAll(room, MsgType.SpeakUser, new RetSpeakUser { ID = ulong.Parse(a[1]), Name = a[2], NeedTm = U(a[3]), TotalTm = U(a[3]) });
				break;
			case "error":
				SendAll(room, MsgType.ErrorMsg, new RetErrorMsg { RetCode = U(a[1]) });
				break;
			case "test1":
				SendAll(room, MsgType.TestMsgOne, new MsgTestOne { Val = U(a[1]) });
				break;
			case "test2":
				SendAll(room, MsgType.TestMsgTwo, new MsgTestTwo { Val = U(a[1]) });
				break;
			default:
				Program.Log("unknown command, type help");
				return;
		}
		Program.Log("sent " + a[0] + " to " + room.Players.Count + " player(s)");
	}
}

/// <summary>One game room: the players of one match, seated as teams 1-6, with the room's clock, water speed and voice turn.</summary>
class Room
{
	public List<Peer> Players = new List<Peer>();
	public double Start, WaterGap, SpeakEnd;
}
