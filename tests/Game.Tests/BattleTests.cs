using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>The offline battle stage played on the game clock, and the A* rules on the real map 1001.</summary>
public class BattleTests
{
	const string Card = "UI_ROOT/UI/BattleMainUI(Clone)/BattleCardItem(Clone)";
	const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

	static List<NPC> Units()
	{
		return (List<NPC>)typeof(NPCManager).GetField("_npcList", Hidden).GetValue(null);
	}

	static bool TowerShooting()
	{
		FieldInfo info = typeof(Bullet).GetField("_info", Hidden);
		return ((List<Bullet>)typeof(BulletManager).GetField("_bulletList", Hidden).GetValue(null))
			.Any(b => ((BulletInfo)info.GetValue(b)).ownerDef.type == NPCType.TOWER);
	}

	static bool Shows(string text)
	{
		return Program.Dump("UI_ROOT/UI").Contains(text);
	}

	static bool Walkable(int col, int row)
	{
		return MapData.Instance.GetTheSpecialGridCanWalk(col, row);
	}

	/// <summary>Logs in from the main menu and runs until the battle has begun.</summary>
	static void StartBattle(bool ai)
	{
		TestGame.Boot(offline: true, ai: ai);
		TestGame.Run(3);
		Program.RunLine("click GameMainScene/LoginBG/LoginBtn");
		TestGame.RunUntil(() => Shows("开战!"), 20, "开战!");
	}

	[Fact]
	public void OfflineBattle_PlaceFightScoreOpenRailAndRestart()
	{
		TestGame.Boot(offline: true);
		TestGame.Run(3);
		Program.RunLine("click GameMainScene/LoginBG/LoginBtn");
		float left = 0;
		TestGame.RunUntil(() =>
		{
			GameObject map = Program.Find("MAP_ROOT/Map/BgTex");
			left = map == null ? left : Math.Min(left, map.transform.localPosition.x);
			return Shows("开战!");
		}, 20, "开战!");
		Assert.Equal(-(1760 - UIUtil.WIDTH), left); // the pan went to the map's far end
		List<NPC> towers = Units().Where(u => u is Tower).ToList();
		foreach (int lane in new[] { 0, 1, 2 })
			Assert.Equal(6, towers.Count(t => MapUtil.GetBattleIndex((int)t.GridPos.x) == lane));

		// Placement as the pointer drives it: down on a hand card, tap a free cell of the own lane (row 5).
		int me = TeamModel.Instance.MyTeamID;
		Program.RunLine("down " + Card);
		CardInfo card = Global.ActorModel.CardCon.SelectCard;
		Assert.NotNull(card);
		int water = Global.ActorModel.WaterCon.Water;
		Program.RunLine("tap MAP_ROOT/Map 360 325");
		int col = (int)Math.Floor((360 - Program.Find("MAP_ROOT/Map/BgTex").transform.localPosition.x - MapUtil.MAP_OFFSET.x) / MapUtil.GRID_SIZE);
		Assert.Equal(TeamModel.Instance.HomeBattleIndex, MapUtil.GetBattleIndex(col));
		List<NPC> mine = Units().Where(u => u.Info.teamID == me && !(u is Tower)).ToList();
		Assert.Equal((int)ConfigManager.NpcConfig.GetNpcDef(card.ID).count, mine.Count(u => u.Definition.id == card.ID));
		Assert.All(mine, u => Assert.Equal(new Vector2(col, 5), new Vector2(u.Info.bornGridX, u.Info.bornGridY)));
		Assert.Equal(water, Global.ActorModel.WaterCon.Water); // offline placing is free

		// A tap in the enemy towers' area (row 20) is refused with its notice.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Program.RunLine("tap MAP_ROOT/Map 360 775");
		Console.SetOut(console);
		Assert.Contains("can't use card---1", log.ToString());
		Assert.Equal(mine.Count, Units().Count(u => u.Info.teamID == me && !(u is Tower)));

		// The AI places units, units walk up the lane, fight; towers shoot; units and towers die; scores.
		List<(NPC tower, List<int> before, List<int> after, bool left, bool right)> deaths = new List<(NPC, List<int>, List<int>, bool, bool)>();
		List<int> score = TeamModel.Instance.UpTeamScore.Concat(TeamModel.Instance.DownTeamScore).ToList();
		NPCManager.AddEventListener(NPCEvent.ENEMY_TOWER_DEAD, e =>
		{
			List<int> now = TeamModel.Instance.UpTeamScore.Concat(TeamModel.Instance.DownTeamScore).ToList();
			deaths.Add(((NPC)e.EventObj, score, now, Walkable(17, 13) && Walkable(18, 18), Walkable(36, 13) && Walkable(37, 18)));
			score = now;
		});
		HashSet<NPC> seen = new HashSet<NPC>();
		bool walked = false, shot = false, unitDied = false, aiPlaced = false;
		TestGame.RunUntil(() =>
		{
			List<NPC> units = Units();
			walked |= mine.Any(u => u.GridPos.y > 5);
			shot |= TowerShooting();
			unitDied |= seen.Count > units.Count(u => !(u is Tower) && seen.Contains(u));
			seen.UnionWith(units.Where(u => !(u is Tower)));
			aiPlaced |= units.Any(u => u.Info.teamID != me && !(u is Tower));
			return Program.Find("UI_ROOT/UI/BattleResultPanel(Clone)") != null;
		}, 330, "the result panel");
		Assert.True(walked && shot && unitDied && aiPlaced, "walked " + walked + ", shot " + shot + ", unit died " + unitDied + ", AI placed " + aiPlaced);
		Assert.Contains(deaths, d => d.tower.Definition.id == 66601 || d.tower.Definition.id == 77701);
		foreach (var d in deaths)
		{
			int lane = MapUtil.GetBattleIndex((int)d.tower.GridPos.x);
			int slot = (TeamModel.Instance.IsUpTeam(d.tower.Info.teamID) ? 3 : 0) + lane; // the opposite side's lane score
			if (d.tower.Definition.id == 66601 || d.tower.Definition.id == 77701)
			{
				Assert.Equal(3, d.after[slot]);
				Assert.True(TeamModel.Instance.IsBattleOpen(lane));
				Assert.True(d.tower.GridPos.x > 27 ? d.right : d.tower.GridPos.x < 27 ? d.left : d.left && d.right, "rail opened");
			}
			else
				Assert.Equal(d.before[slot] + 1, d.after[slot]);
			Assert.Equal(d.before.Sum() - d.before[slot] + d.after[slot], d.after.Sum());
		}

		// The result panel's restart button starts a new battle.
		Program.RunLine("click UI_ROOT/UI/BattleResultPanel(Clone)/RestartBtn");
		TestGame.RunUntil(() => Shows("开战!"), 20, "the restarted battle");
		Assert.Equal(18, Units().Count(u => u is Tower));
		Assert.Equal(0, TeamModel.Instance.UpTeamTotalScore + TeamModel.Instance.DownTeamTotalScore);
		Assert.Empty(EngineHost.Exceptions);
	}

	[Fact]
	public void OfflineBattle_DoubleWaterOvertimeResultAndReturn()
	{
		StartBattle(ai: false);
		BattleTimeController clock = BattleCommonManager.TimeCon;
		Dictionary<string, (float at, string shown)> events = new Dictionary<string, (float, string)>();
		foreach (string type in new[] { BattleTimeEvent.DOUBLE_WATER, BattleTimeEvent.ADDITIONAL_TIME, BattleTimeEvent.TIME_OVER })
			clock.AddEventListener(type, e => events[type] = (Time.time, clock.countTimeStr));

		// 60 s left: double water, one unit per 1.5 s.
		TestGame.RunUntil(() => events.ContainsKey(BattleTimeEvent.DOUBLE_WATER), 130, "double water");
		Assert.Equal("01:00", events[BattleTimeEvent.DOUBLE_WATER].shown);
		Assert.True(Shows("双倍圣水时间！"));
		WaterController water = Global.ActorModel.WaterCon;
		water.UseWater(water.Water);
		TestGame.Run(0.1f); // the unit held back while the bar stood full
		int start = water.Water;
		TestGame.Run(3.2f);
		Assert.Equal(start + 2, water.Water);

		// Time up: every lane and both bridges open, and 120 s of overtime.
		Assert.False(Walkable(17, 13) || Walkable(36, 18));
		TestGame.RunUntil(() => events.ContainsKey(BattleTimeEvent.ADDITIONAL_TIME), 70, "overtime");
		Assert.Equal(60, events[BattleTimeEvent.ADDITIONAL_TIME].at - events[BattleTimeEvent.DOUBLE_WATER].at, 0);
		Assert.True(Shows("所有战场全部打开"));
		Assert.Equal(new[] { 0, 1, 2 }, TeamModel.Instance.GetThroughBattle(TeamModel.Instance.MyTeamID).OrderBy(i => i));
		Assert.True(Walkable(17, 13) && Walkable(18, 18) && Walkable(36, 13) && Walkable(37, 18));
		TestGame.Run(1);
		Assert.Equal("01:59", clock.countTimeStr);

		// Overtime over: the result panel, and its return button goes back to the main menu.
		TestGame.RunUntil(() => Program.Find("UI_ROOT/UI/BattleResultPanel(Clone)") != null, 125, "the result panel");
		Assert.Equal(120, events[BattleTimeEvent.TIME_OVER].at - events[BattleTimeEvent.ADDITIONAL_TIME].at, 0);
		Program.RunLine("click UI_ROOT/UI/BattleResultPanel(Clone)/ReturnBtn");
		TestGame.RunUntil(() => Program.Find("GameMainScene/LoginBG/LoginBtn") != null, 10, "the main menu");
		Assert.Empty(EngineHost.Exceptions);
	}

	/// <summary>A tower of the up side: the main one (77701) or a side one, on a lane.</summary>
	static NPC UpTower(int lane, bool main)
	{
		return Units().First(u => u is Tower && TeamModel.Instance.IsUpTeam(u.Info.teamID)
			&& MapUtil.GetBattleIndex((int)u.GridPos.x) == lane && (u.Definition.id == 77701) == main);
	}

	[Fact]
	public void OfflineBattle_TurningPathRailLoadedAfterItsSideOpenedAndScorePastNine()
	{
		StartBattle(ai: false);

		// A path up one cell and back to the start is walked at the unit's speed, with no jump at the turn.
		Program.RunLine("down " + Card);
		Program.RunLine("tap MAP_ROOT/Map 360 325");
		NPC unit = Units().First(u => !(u is Tower));
		Vector2 start = MapUtil.GetPixcelPos(10, 5);
		unit.Position = start;
		unit.Info.speed = 120;
		MoveAction move = new MoveAction(unit);
		move.Init(new List<Vector2> { new Vector2(10, 6), new Vector2(10, 5) });
		move.Start();
		float step = unit.Info.speed * Time.deltaTime;
		int updates = 0;
		while (move.GetState() != EnumActionState.Complete && updates++ < 100)
		{
			Vector2 before = unit.Position;
			move.Update();
			Assert.True(Vector2.Distance(before, unit.Position) <= step + 0.01f, "jumped at update " + updates);
		}
		Assert.Equal(start, unit.Position);

		// A rail prefab that loads after its side opened: the other side's four rails only.
		Transform objects = GameObject.Find("Objects").transform;
		Func<int> rails = () => Enumerable.Range(0, objects.childCount).Count(i => objects.GetChild(i).name == "Rail(Clone)");
		int railsBefore = rails();
		BattleRail rail = new BattleRail(objects);
		rail.Open(UpTower(0, true));
		TestGame.Run(0.1f);
		Assert.Empty(EngineHost.Exceptions);
		Assert.Equal(railsBefore + 4, rails());

		// Main towers fall on lanes 0 and 1: each team reaches each battlefield once.
		UpTower(0, true).BeDamaged(100000);
		UpTower(1, true).BeDamaged(100000);
		for (int team = 1; team <= 6; team++)
			Assert.Equal(TeamModel.Instance.GetThroughBattle(team).Distinct(), TeamModel.Instance.GetThroughBattle(team));

		// Down lane 0 took a side tower after its main one (4) and lane 2 one (1): 8. The last main tower brings 10.
		List<int> down = TeamModel.Instance.DownTeamList;
		TeamModel.Instance.AddScore(down[0], 1);
		TeamModel.Instance.AddScore(down[2], 1);
		Assert.Equal(8, TeamModel.Instance.DownTeamTotalScore);
		UpTower(2, true).BeDamaged(100000);
		Assert.Equal(10, TeamModel.Instance.DownTeamTotalScore);
		TestGame.RunUntil(() => Program.Find("UI_ROOT/UI/BattleResultPanel(Clone)") != null, 10, "the result panel");
		Assert.Empty(EngineHost.Exceptions);
	}

	class Leaf : BaseAINode
	{
		public override bool Update() { return true; }
	}

	[Fact]
	public void AIParallelNodeInASequenceEntersItsChildrenWithTheSharedData()
	{
		BaseAISequence sequence = new BaseAISequence();
		BaseAIParallelNode parallel = new BaseAIParallelNode();
		Leaf a = new Leaf(), b = new Leaf();
		parallel.AddChild(a);
		parallel.AddChild(b);
		sequence.AddChild(parallel);
		object data = new object();
		Assert.True(sequence.Enter(data));
		Assert.Equal(EnumAIRunState.Excuting, parallel.GetRunState());
		Assert.Same(data, a.ShareData);
		Assert.Same(data, b.ShareData);
	}

	[Fact]
	public void AStar_PathsAroundBlockedCellsThroughAnOpenedBridgeAndNoneWhenWalledOff()
	{
		TestGame.Reset(offline: true);
		MapData map = MapData.Instance;
		map.LoadMapXmlData(1001);
		Vector2 from = new Vector2(8, 5), to = new Vector2(8, 15);
		Assert.Equal(11, map.FindPath(from, to).Count); // straight up the lane, both ends included

		// A wall across the lane's middle, open at both sides: the path goes round it in 8-way steps
		// that never cut a blocked corner.
		for (int c = 2; c <= 14; c++)
			map.ChangeGridState(c, 10, GridNode.emGridType.Cant_Place);
		List<Vector2> path = map.FindPath(from, to);
		Assert.Equal(from, path[0]);
		Assert.Equal(to, path[path.Count - 1]);
		Assert.True(path.Count > 11);
		Assert.All(path, p => Assert.True(Walkable((int)p.x, (int)p.y), p + " is blocked"));
		for (int i = 1; i < path.Count; i++)
		{
			Vector2 a = path[i - 1], b = path[i];
			Assert.True(Math.Abs(a.x - b.x) <= 1 && Math.Abs(a.y - b.y) <= 1 && !a.Equals(b));
			Assert.True(Walkable((int)b.x, (int)a.y) && Walkable((int)a.x, (int)b.y), "corner cut at " + a + "-" + b);
		}

		// The whole lane walled off: no path (the gap columns are closed).
		map.ChangeGridState(0, 10, GridNode.emGridType.Cant_Place);
		map.ChangeGridState(1, 10, GridNode.emGridType.Cant_Place);
		map.ChangeGridState(15, 10, GridNode.emGridType.Cant_Place);
		map.ChangeGridState(16, 10, GridNode.emGridType.Cant_Place);
		Assert.Empty(map.FindPath(from, to));

		// Across lanes only once the left bridge opens as BattleRail opens it.
		Vector2 lane1 = new Vector2(27, 13);
		Assert.Empty(map.FindPath(new Vector2(8, 13), lane1));
		map.ChangeGridsState(new List<Vector2> { new Vector2(17, 13), new Vector2(18, 13), new Vector2(17, 18), new Vector2(18, 18) }, GridNode.emGridType.Can_Place);
		path = map.FindPath(new Vector2(8, 13), lane1);
		Assert.Contains(new Vector2(17, 13), path);
		Assert.Contains(new Vector2(18, 13), path);
		Assert.Equal(lane1, path[path.Count - 1]);
	}
}
