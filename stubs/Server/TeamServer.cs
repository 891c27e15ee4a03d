// Team server part of the stand-in server: login, heartbeat, matching and the card library.
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using usercmd;

namespace Server;

static class TeamServer
{
	static List<Peer> _waiting = new List<Peer>();
	// Game server key -> account and the room of its match, given out with StartGame.
	public static Dictionary<string, (Account Account, Room Room)> GameKeys = new Dictionary<string, (Account Account, Room Room)>();

	public static void Handle(Peer peer, int cmd, MemoryStream body)
	{
		switch ((TeamCmd)cmd)
		{
			case TeamCmd.Login:
				peer.Account = Account.Get(Serializer.Deserialize<ReqTeamLogin>(body).Name);
				peer.Send(TeamCmd.Login);
				Program.Log("team login: " + peer.Account.Name);
				break;
			case TeamCmd.HeartBeat:
				peer.Send(TeamCmd.HeartBeat);
				break;
			case TeamCmd.MatchIn:
				if (!_waiting.Contains(peer))
				{
					_waiting.Add(peer);
				}
				Program.Log("match in: " + peer.Account.Name + " (" + _waiting.Count + "/" + Program.MatchCount + ")");
				if (_waiting.Count >= Program.MatchCount)
				{
					Room room = GameServer.NewRoom();
					foreach (Peer player in _waiting)
					{
						string key = Program.NewKey();
						GameKeys[key] = (player.Account, room);
						player.Send(TeamCmd.StartGame, new RetStartGame { Address = "127.0.0.1:" + Program.GamePort, Key = key });
						Program.Log("start game: " + player.Account.Name);
					}
					_waiting.Clear();
				}
				break;
			case TeamCmd.MathNumMsg:
				peer.Send(TeamCmd.MathNumMsg, new RetMatchNum { Num = (uint)_waiting.Count });
				break;
			case TeamCmd.ReqCarryHeroList:
				StAckCarryHeroList list = new StAckCarryHeroList { GroupIndex = peer.Account.GroupIndex };
				List<HeroPosInfo>[] groups = { list.Group1, list.Group2, list.Group3 };
				for (int group = 0; group < 3; group++)
				{
					for (int slot = 0; slot < 8; slot++)
					{
						groups[group].Add(new HeroPosInfo { TypeID = peer.Account.Groups[group][slot], Grid = (uint)slot + 1 });
					}
				}
				foreach (uint card in Account.Owned)
				{
					list.HeroList.Add(new HeroInfo { TypeID = card, Level = 1, Num = 1 });
				}
				peer.Send(TeamCmd.HeroListMsg, list);
				break;
			case TeamCmd.ReqChangeGroup:
				uint index = Serializer.Deserialize<StReqChangeGroupIndex>(body).Group;
				if (index < 3)
				{
					peer.Account.GroupIndex = index;
				}
				peer.Send(TeamCmd.RetChangeGroup, new StAckChangeGroupIndex { Group = peer.Account.GroupIndex });
				Program.Log("group " + peer.Account.GroupIndex + " chosen by " + peer.Account.Name);
				break;
			case TeamCmd.ReqAddHeroToGroup:
				// The added card (Dst) takes the slot of the dropped deck card (Src).
				StReqAddHeroToGroup req = Serializer.Deserialize<StReqAddHeroToGroup>(body);
				StAckAddHeroToGroup ack = new StAckAddHeroToGroup { Ret = 1, Group = req.Group, TypeID = req.DstTypeID };
				if (req.Group < 3)
				{
					List<uint> cards = peer.Account.Groups[req.Group];
					int slot = cards.IndexOf(req.SrcTypeID);
					if (slot >= 0 && Account.Owned.Contains(req.DstTypeID) && !cards.Contains(req.DstTypeID))
					{
						cards[slot] = req.DstTypeID;
						ack.Ret = 0;
						ack.Grid = (uint)slot + 1;
					}
				}
				peer.Send(TeamCmd.RetHeroGroup, ack);
				Program.Log("card " + req.DstTypeID + " for " + req.SrcTypeID + " in group " + req.Group + ": " + (ack.Ret == 0 ? "done" : "refused"));
				break;
		}
	}

	public static void Closed(Peer peer)
	{
		_waiting.Remove(peer);
		Program.Log("team link closed" + (peer.Account != null ? ": " + peer.Account.Name : ""));
	}
}
