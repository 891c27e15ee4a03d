/*
 * Summon skill driven entirely by Enter, which always returns false and advances its own timer by
 * deltaTime on each call. When the timer reaches the cooldown, a wave starts; further summons
 * follow every summonRate seconds until summonUnit.Times calls are made. Each summon runs next
 * frame and spawns summonUnit.Count NPCs on the caster's team.
 */
using UnityEngine;

public class AISummonSkill : BaseAINode {
	private NPC _npc;
	private AbilityDef _def;
	private float _time;
	private float _lastCallTime;
	private float _currTimes;

	public AISummonSkill(NPC npc) {
		_npc = npc;
		_def = npc.SkillDef;
		// Starting at the cooldown makes the first Enter summon immediately.
		_time = _def.cd;
	}

	public override bool Enter(object shareData = null) {
		if (_time >= _def.cd) {
			_time = 0;
			_currTimes = 1;
			_lastCallTime = _time;
			MainEntry.RunInNextFrame(SummonNPC);
		}
		else if (_currTimes > 0 && _currTimes < _def.summonUnit.Times) {
			if (_time - _lastCallTime >= _def.summonRate) {
				_currTimes += 1;
				_lastCallTime = _time;
				MainEntry.RunInNextFrame(SummonNPC);
			}
		}

		_time += Time.deltaTime;
		return false;
	}

	private void SummonNPC() {
		if (_npc.IsDead()) {
			return;
		}
		
		for (uint i = 0; i < _def.summonUnit.Count; i++) {
			NpcInfo info = new NpcInfo();
			info.id = _def.summonUnit.NpcDefID;
			info.teamID = _npc.Info.teamID;
			info.def = ConfigManager.NpcConfig.GetNpcDef(info.id);
			Vector2 dirVec = DirectionUtil.GetDirVec(_npc.Direction);
			dirVec *= 5;
			info.bornPX = MapUtil.ColToPos((int) _npc.GridPos.x) + dirVec.x;
			info.bornPY = MapUtil.RowToPos((int) _npc.GridPos.y) + dirVec.y;
			NPCManager.GenerateSoldier(info, false);
		}
	}

	public override bool Update() {
		return false;
	}
}
