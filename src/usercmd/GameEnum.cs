/*
 * Gives fixed integer wire codes, through protobuf-net's ProtoContract and ProtoEnum attributes,
 * for four sets of values: message kinds, team commands, one system message kind and box kinds.
 * Each member's ProtoEnum Name and Value repeat its C# name and number. Protobuf sends an enum
 * field as the varint of that number, so the number is what peers must agree on and the C# name is
 * not. The file has no logic and no state. Each enum has its own number space, so the same number
 * means different things in different enums.
 */
using ProtoBuf;

namespace usercmd
{
	/// <summary>
	/// The contract name "MsgType" is the name protobuf-net gives this enum in any schema it
	/// generates. Renaming a C# member leaves the binary format alone, but changing a Value changes
	/// the meaning of bytes exchanged with any peer that still uses the old number.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = @"MsgType")]
	public enum MsgType
	{		
		/// <summary>
		/// Numbering starts at 1, so default(MsgType), which is 0, equals no named member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"Login", Value = 1)]
		Login = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"Top", Value = 2)]
		Top = 2,
		[global::ProtoBuf.ProtoEnum(Name = @"AddPlayer", Value = 3)]
		AddPlayer = 3,
		[global::ProtoBuf.ProtoEnum(Name = @"RemovePlayer", Value = 4)]
		RemovePlayer = 4,
		[global::ProtoBuf.ProtoEnum(Name = @"Scene", Value = 5)]
		Scene = 5,
		[global::ProtoBuf.ProtoEnum(Name = @"Move", Value = 6)]
		Move = 6,
		[global::ProtoBuf.ProtoEnum(Name = @"PlayerMoveCmd", Value = 7)]
		PlayerMoveCmd = 7,
		[global::ProtoBuf.ProtoEnum(Name = @"NpcMoveCmd", Value = 8)]
		NpcMoveCmd = 8,
		[global::ProtoBuf.ProtoEnum(Name = @"NpcStopCmd", Value = 9)]
		NpcStopCmd = 9,
		[global::ProtoBuf.ProtoEnum(Name = @"Death", Value = 10)]
		Death = 10,
		[global::ProtoBuf.ProtoEnum(Name = @"HpDecCmd", Value = 11)]
		HpDecCmd = 11,
		/// <summary>
		/// The numbers jump from 11 to 13, so no member of this enum has the value 12.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"DetailInfo", Value = 13)]
		DetailInfo = 13,
		[global::ProtoBuf.ProtoEnum(Name = @"SetNick", Value = 14)]
		SetNick = 14,
		[global::ProtoBuf.ProtoEnum(Name = @"FillInfo", Value = 15)]
		FillInfo = 15,
		/// <summary>
		/// HeartBeat is 16 here, but TeamCmd.HeartBeat is 12, so a heartbeat code is only
		/// meaningful once you know which enum it belongs to.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"HeartBeat", Value = 16)]
		HeartBeat = 16,
		[global::ProtoBuf.ProtoEnum(Name = @"SkillBallSt", Value = 17)]
		SkillBallSt = 17,
		[global::ProtoBuf.ProtoEnum(Name = @"AddStar", Value = 18)]
		AddStar = 18,
		[global::ProtoBuf.ProtoEnum(Name = @"AddFollow", Value = 19)]
		AddFollow = 19,
		[global::ProtoBuf.ProtoEnum(Name = @"UnFollow", Value = 20)]
		UnFollow = 20,
		[global::ProtoBuf.ProtoEnum(Name = @"FollowList", Value = 21)]
		FollowList = 21,
		[global::ProtoBuf.ProtoEnum(Name = @"FansList", Value = 22)]
		FansList = 22,
		[global::ProtoBuf.ProtoEnum(Name = @"BlackList", Value = 23)]
		BlackList = 23,
		[global::ProtoBuf.ProtoEnum(Name = @"SystemMsg", Value = 24)]
		SystemMsg = 24,
		[global::ProtoBuf.ProtoEnum(Name = @"ErrorMsg", Value = 25)]
		ErrorMsg = 25,
		[global::ProtoBuf.ProtoEnum(Name = @"SetAccount", Value = 26)]
		SetAccount = 26,
		[global::ProtoBuf.ProtoEnum(Name = @"SetPasswd", Value = 27)]
		SetPasswd = 27,
		[global::ProtoBuf.ProtoEnum(Name = @"RelationStat", Value = 28)]
		RelationStat = 28,
		[global::ProtoBuf.ProtoEnum(Name = @"SetUserSign", Value = 29)]
		SetUserSign = 29,
		[global::ProtoBuf.ProtoEnum(Name = @"CheckFollows", Value = 30)]
		CheckFollows = 30,
		[global::ProtoBuf.ProtoEnum(Name = @"EatNumRank", Value = 31)]
		EatNumRank = 31,
		[global::ProtoBuf.ProtoEnum(Name = @"FansNumRank", Value = 32)]
		FansNumRank = 32,
		[global::ProtoBuf.ProtoEnum(Name = @"StarsNumRank", Value = 33)]
		StarsNumRank = 33,
		[global::ProtoBuf.ProtoEnum(Name = @"FriendIdList", Value = 34)]
		FriendIdList = 34,
		/// <summary>
		/// The numbers jump from 34 to 36, so no member has the value 35.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"VoiceInfo", Value = 36)]
		VoiceInfo = 36,
		[global::ProtoBuf.ProtoEnum(Name = @"ToSpeak", Value = 37)]
		ToSpeak = 37,
		[global::ProtoBuf.ProtoEnum(Name = @"SpeakUser", Value = 38)]
		SpeakUser = 38,
		[global::ProtoBuf.ProtoEnum(Name = @"TeamAddr", Value = 39)]
		TeamAddr = 39,
		[global::ProtoBuf.ProtoEnum(Name = @"TestMsgOne", Value = 40)]
		TestMsgOne = 40,
		[global::ProtoBuf.ProtoEnum(Name = @"TestMsgTwo", Value = 41)]
		TestMsgTwo = 41,
		[global::ProtoBuf.ProtoEnum(Name = @"CheckTeam", Value = 42)]
		CheckTeam = 42,
		[global::ProtoBuf.ProtoEnum(Name = @"ShopList", Value = 43)]
		ShopList = 43,
		[global::ProtoBuf.ProtoEnum(Name = @"ExcEffects", Value = 44)]
		ExcEffects = 44,
		[global::ProtoBuf.ProtoEnum(Name = @"UseEffects", Value = 45)]
		UseEffects = 45,
		[global::ProtoBuf.ProtoEnum(Name = @"ExcSkins", Value = 46)]
		ExcSkins = 46,
		[global::ProtoBuf.ProtoEnum(Name = @"UseSkins", Value = 47)]
		UseSkins = 47,
		[global::ProtoBuf.ProtoEnum(Name = @"AuthCode", Value = 48)]
		AuthCode = 48,
		[global::ProtoBuf.ProtoEnum(Name = @"BindTel", Value = 49)]
		BindTel = 49,
		[global::ProtoBuf.ProtoEnum(Name = @"FindEMoney", Value = 50)]
		FindEMoney = 50,
		[global::ProtoBuf.ProtoEnum(Name = @"GLevelRank", Value = 51)]
		GLevelRank = 51,
		[global::ProtoBuf.ProtoEnum(Name = @"HonorList", Value = 52)]
		HonorList = 52,
		[global::ProtoBuf.ProtoEnum(Name = @"BuyWidget", Value = 53)]
		BuyWidget = 53,
		[global::ProtoBuf.ProtoEnum(Name = @"UseWidget", Value = 54)]
		UseWidget = 54,
		[global::ProtoBuf.ProtoEnum(Name = @"UnloadWidget", Value = 55)]
		UnloadWidget = 55,
		[global::ProtoBuf.ProtoEnum(Name = @"PresentWidget", Value = 56)]
		PresentWidget = 56,
		[global::ProtoBuf.ProtoEnum(Name = @"RecycleWidget", Value = 57)]
		RecycleWidget = 57,
		[global::ProtoBuf.ProtoEnum(Name = @"ActiveWidget", Value = 58)]
		ActiveWidget = 58,
		[global::ProtoBuf.ProtoEnum(Name = @"ViewMail", Value = 59)]
		ViewMail = 59,
		[global::ProtoBuf.ProtoEnum(Name = @"WidgetShop", Value = 60)]
		WidgetShop = 60,
		[global::ProtoBuf.ProtoEnum(Name = @"GiftList", Value = 61)]
		GiftList = 61,
		[global::ProtoBuf.ProtoEnum(Name = @"MailList", Value = 62)]
		MailList = 62,
		[global::ProtoBuf.ProtoEnum(Name = @"QuickRankList", Value = 63)]
		QuickRankList = 63,
		[global::ProtoBuf.ProtoEnum(Name = @"QuickDeath", Value = 64)]
		QuickDeath = 64,
		[global::ProtoBuf.ProtoEnum(Name = @"EndQRoom", Value = 65)]
		EndQRoom = 65,
		[global::ProtoBuf.ProtoEnum(Name = @"QuickTicket", Value = 66)]
		QuickTicket = 66,
		[global::ProtoBuf.ProtoEnum(Name = @"TicketList", Value = 67)]
		TicketList = 67,
		[global::ProtoBuf.ProtoEnum(Name = @"BuyTicket", Value = 68)]
		BuyTicket = 68,
		[global::ProtoBuf.ProtoEnum(Name = @"SetIconBox", Value = 69)]
		SetIconBox = 69,
		[global::ProtoBuf.ProtoEnum(Name = @"ComposeImage", Value = 70)]
		ComposeImage = 70,
		[global::ProtoBuf.ProtoEnum(Name = @"OpenBox", Value = 71)]
		OpenBox = 71,
		[global::ProtoBuf.ProtoEnum(Name = @"PlayerState", Value = 72)]
		PlayerState = 72,
		[global::ProtoBuf.ProtoEnum(Name = @"FriendList", Value = 73)]
		FriendList = 73,
		[global::ProtoBuf.ProtoEnum(Name = @"RecentContacts", Value = 74)]
		RecentContacts = 74,
		[global::ProtoBuf.ProtoEnum(Name = @"AddContact", Value = 75)]
		AddContact = 75,
		[global::ProtoBuf.ProtoEnum(Name = @"DelContact", Value = 76)]
		DelContact = 76,
		[global::ProtoBuf.ProtoEnum(Name = @"AddLove", Value = 77)]
		AddLove = 77,
		/// <summary>
		/// The numbers jump from 77 to 79, so no member has the value 78.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"AddAudience", Value = 79)]
		AddAudience = 79,
		[global::ProtoBuf.ProtoEnum(Name = @"GetLoveList", Value = 80)]
		GetLoveList = 80,
		[global::ProtoBuf.ProtoEnum(Name = @"GetPhotoList", Value = 81)]
		GetPhotoList = 81,
		[global::ProtoBuf.ProtoEnum(Name = @"ShowPhoto", Value = 82)]
		ShowPhoto = 82,
		[global::ProtoBuf.ProtoEnum(Name = @"Praise", Value = 83)]
		Praise = 83,
		[global::ProtoBuf.ProtoEnum(Name = @"DelPraise", Value = 84)]
		DelPraise = 84,
		[global::ProtoBuf.ProtoEnum(Name = @"DelPhoto", Value = 85)]
		DelPhoto = 85,
		[global::ProtoBuf.ProtoEnum(Name = @"RecentMessages", Value = 86)]
		RecentMessages = 86,
		[global::ProtoBuf.ProtoEnum(Name = @"LeaveMessage", Value = 87)]
		LeaveMessage = 87,
		[global::ProtoBuf.ProtoEnum(Name = @"ReplyMessage", Value = 88)]
		ReplyMessage = 88,
		[global::ProtoBuf.ProtoEnum(Name = @"DelMessage", Value = 89)]
		DelMessage = 89,
		[global::ProtoBuf.ProtoEnum(Name = @"AddMsgStar", Value = 90)]
		AddMsgStar = 90,
		[global::ProtoBuf.ProtoEnum(Name = @"DelMsgStar", Value = 91)]
		DelMsgStar = 91,
		[global::ProtoBuf.ProtoEnum(Name = @"SetUserPhotoSort", Value = 92)]
		SetUserPhotoSort = 92,
		[global::ProtoBuf.ProtoEnum(Name = @"GetNewMessages", Value = 93)]
		GetNewMessages = 93,
		[global::ProtoBuf.ProtoEnum(Name = @"GetTopMessages", Value = 94)]
		GetTopMessages = 94,
		[global::ProtoBuf.ProtoEnum(Name = @"CheckMessages", Value = 95)]
		CheckMessages = 95,
		[global::ProtoBuf.ProtoEnum(Name = @"SetEmulator", Value = 96)]
		SetEmulator = 96,
		[global::ProtoBuf.ProtoEnum(Name = @"NpcAdd", Value = 97)]
		NpcAdd = 97,
		[global::ProtoBuf.ProtoEnum(Name = @"UpdateWater", Value = 98)]
		UpdateWater = 98,
		[global::ProtoBuf.ProtoEnum(Name = @"BombExp", Value = 99)]
		BombExp = 99,
		[global::ProtoBuf.ProtoEnum(Name = @"KillObj", Value = 100)]
		KillObj = 100,
		[global::ProtoBuf.ProtoEnum(Name = @"SceneItemAdd", Value = 101)]
		SceneItemAdd = 101,
		[global::ProtoBuf.ProtoEnum(Name = @"SceneItemRemove", Value = 102)]
		SceneItemRemove = 102,
		[global::ProtoBuf.ProtoEnum(Name = @"PushBomb", Value = 103)]
		PushBomb = 103,
		[global::ProtoBuf.ProtoEnum(Name = @"FrameMsgList", Value = 104)]
		FrameMsgList = 104,
		[global::ProtoBuf.ProtoEnum(Name = @"SceneObjAdd", Value = 105)]
		SceneObjAdd = 105,
		[global::ProtoBuf.ProtoEnum(Name = @"SetCarrerId", Value = 106)]
		SetCarrerId = 106,
		[global::ProtoBuf.ProtoEnum(Name = @"DeathBoxCmd", Value = 107)]
		DeathBoxCmd = 107,
		[global::ProtoBuf.ProtoEnum(Name = @"RetSerAddr", Value = 108)]
		RetSerAddr = 108,
		[global::ProtoBuf.ProtoEnum(Name = @"ReqCarryList", Value = 109)]
		ReqCarryList = 109,
		[global::ProtoBuf.ProtoEnum(Name = @"AckHeroMessage", Value = 110)]
		AckHeroMessage = 110,
		[global::ProtoBuf.ProtoEnum(Name = @"RetSyncFightHero", Value = 111)]
		RetSyncFightHero = 111,
		[global::ProtoBuf.ProtoEnum(Name = @"NpcSkillLead", Value = 112)]
		NpcSkillLead = 112,
		[global::ProtoBuf.ProtoEnum(Name = @"BeginDoubleWater", Value = 113)]
		BeginDoubleWater = 113,
		[global::ProtoBuf.ProtoEnum(Name = @"SuddenlyDie", Value = 114)]
		SuddenlyDie = 114,
		[global::ProtoBuf.ProtoEnum(Name = @"SyncRoomTime", Value = 115)]
		SyncRoomTime = 115,
		[global::ProtoBuf.ProtoEnum(Name = @"EndRoom", Value = 116)]
		EndRoom = 116,
		[global::ProtoBuf.ProtoEnum(Name = @"NpcPath", Value = 117)]
		NpcPath = 117,
		[global::ProtoBuf.ProtoEnum(Name = @"SkillLaunchSt", Value = 118)]
		SkillLaunchSt = 118,
		[global::ProtoBuf.ProtoEnum(Name = @"RetHeroGroup", Value = 119)]
		RetHeroGroup = 119,
		/// <summary>
		/// In this part of the enum each request has the number just below its reply:
		/// ReqHeroLevelUp is 120 and RetHeroLevelUp is 121. The same names appear in TeamCmd with
		/// unrelated numbers.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"ReqHeroLevelUp", Value = 120)]
		ReqHeroLevelUp = 120,
		[global::ProtoBuf.ProtoEnum(Name = @"RetHeroLevelUp", Value = 121)]
		RetHeroLevelUp = 121,
		[global::ProtoBuf.ProtoEnum(Name = @"ReqChangeGroup", Value = 122)]
		ReqChangeGroup = 122,
		/// <summary>
		/// This is the highest value, 123. Casting it into the other enum does not carry its
		/// meaning across: (TeamCmd)(int)MsgType.RetChangeGroup is 123, which matches no TeamCmd
		/// member, since TeamCmd ends at 25. Likewise, a new member that takes 12, 35 or 78 would
		/// be read with a different meaning by a peer whose table lacks it.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"RetChangeGroup", Value = 123)]
		RetChangeGroup = 123
	}
	
	/// <summary>
	/// This enum has a single member, so NORMAL_MSG, with value 1, is the only named value a field
	/// of this type can hold.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"SystemMsgType")]
	public enum SystemMsgType
	{
		
		/// <summary>
		/// As with MsgType, 0 is not a named value here, so an unset field in C# holds a number
		/// that matches no member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"NORMAL_MSG", Value=1)]
		NORMAL_MSG = 1
	}
	
	/// <summary>
	/// Team commands use their own numbers, 1 to 25 with no gaps. Login is 1 both here and in
	/// MsgType, but most shared names differ, so code must convert between the two enums by name
	/// and never by casting the number.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name=@"TeamCmd")]
	public enum TeamCmd
	{	 		
		[global::ProtoBuf.ProtoEnum(Name=@"Login", Value=1)]
		Login = 1,
		[global::ProtoBuf.ProtoEnum(Name=@"MatchIn", Value=2)]
		MatchIn = 2,
		[global::ProtoBuf.ProtoEnum(Name=@"MatchCancel", Value=3)]
		MatchCancel = 3,
		[global::ProtoBuf.ProtoEnum(Name=@"StartGame", Value=4)]
		StartGame = 4,
		[global::ProtoBuf.ProtoEnum(Name=@"FriendList", Value=5)]
		FriendList = 5,
		[global::ProtoBuf.ProtoEnum(Name=@"TeamInvite", Value=6)]
		TeamInvite = 6,
		[global::ProtoBuf.ProtoEnum(Name=@"DoInvite", Value=7)]
		DoInvite = 7,
		[global::ProtoBuf.ProtoEnum(Name=@"InviteList", Value=8)]
		InviteList = 8,
		[global::ProtoBuf.ProtoEnum(Name=@"ChangeName", Value=9)]
		ChangeName = 9,
		[global::ProtoBuf.ProtoEnum(Name=@"DissTeam", Value=10)]
		DissTeam = 10,
		[global::ProtoBuf.ProtoEnum(Name=@"ErrorCmd", Value=11)]
		ErrorCmd = 11,
		/// <summary>
		/// The heartbeat code here is 12, while MsgType.HeartBeat is 16, so a reader that confuses
		/// the two enums would take a team heartbeat for MsgType 12, which has no member.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"HeartBeat", Value=12)]
		HeartBeat = 12,
		[global::ProtoBuf.ProtoEnum(Name=@"JoinTeam", Value=13)]
		JoinTeam = 13,
		[global::ProtoBuf.ProtoEnum(Name=@"SendNotice", Value=14)]
		SendNotice = 14,
		[global::ProtoBuf.ProtoEnum(Name=@"PushMsgCmd", Value=15)]
		PushMsgCmd = 15,
		[global::ProtoBuf.ProtoEnum(Name=@"TxtPrivChat", Value=16)]
		TxtPrivChat = 16,
		[global::ProtoBuf.ProtoEnum(Name=@"MathNumMsg", Value=17)]
		MathNumMsg = 17,
		[global::ProtoBuf.ProtoEnum(Name=@"HeroListMsg", Value=18)]
		HeroListMsg = 18,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqCarryHeroList", Value=19)]
		ReqCarryHeroList = 19,
		/// <summary>
		/// The order of each pair is the reverse of MsgType's. RetHeroLevelUp is 20 and
		/// ReqHeroLevelUp is 21, while in MsgType the request, 120, comes before the reply, 121.
		/// The same holds for the change-group pair: RetChangeGroup is 22 and ReqChangeGroup is 23.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"RetHeroLevelUp", Value=20)]
		RetHeroLevelUp = 20,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqHeroLevelUp", Value=21)]
		ReqHeroLevelUp = 21,
		[global::ProtoBuf.ProtoEnum(Name=@"RetChangeGroup", Value=22)]
		RetChangeGroup = 22,
		[global::ProtoBuf.ProtoEnum(Name=@"ReqChangeGroup", Value=23)]
		ReqChangeGroup = 23,
		[global::ProtoBuf.ProtoEnum(Name=@"RetHeroGroup", Value=24)]
		RetHeroGroup = 24,
		/// <summary>
		/// ReqAddHeroToGroup, 25, has no member of the same name in MsgType, and it is the highest
		/// TeamCmd value.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name=@"ReqAddHeroToGroup", Value=25)]
		ReqAddHeroToGroup = 25
	}

	/// <summary>
	/// Box kinds run from 1 to 7 with no gaps. As in the other enums here, 0 is not named, so a box
	/// field that was never set holds no valid kind.
	/// </summary>
	[global::ProtoBuf.ProtoContract(Name = @"enumBoxType")]
	public enum enumBoxType
	{
		[global::ProtoBuf.ProtoEnum(Name = @"BoxType_Free", Value = 1)]
		BoxType_Free = 1,
		[global::ProtoBuf.ProtoEnum(Name = @"BoxType_Empire", Value = 2)]
		BoxType_Empire = 2,
		[global::ProtoBuf.ProtoEnum(Name = @"BoxType_Gold", Value = 3)]
		BoxType_Gold = 3,
		[global::ProtoBuf.ProtoEnum(Name = @"BoxType_Silver", Value = 4)]
		BoxType_Silver = 4,
		[global::ProtoBuf.ProtoEnum(Name = @"BoxType_Big", Value = 5)]
		BoxType_Big = 5,
		[global::ProtoBuf.ProtoEnum(Name = @"BoxType_Magic", Value = 6)]
		BoxType_Magic = 6,
		/// <summary>
		/// BoxType_SuperMagic is the highest box value, 7. A range check on a received box number
		/// would therefore accept 1 to 7 inclusive.
		/// </summary>
		[global::ProtoBuf.ProtoEnum(Name = @"BoxType_SuperMagic", Value = 7)]
		BoxType_SuperMagic = 7
	}

}
