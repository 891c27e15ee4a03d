/*
 * Rush skill that works entirely inside Enter, which always returns false. While the NPC runs or
 * rushes, each call adds one frame's deltaTime; once 2 seconds build up, speed gains speedUp and
 * damage is multiplied by damageMultiple. Any other motion resets speed and the timer.
 */
using UnityEngine;

public class AIRushSkill : BaseAINode {
	private NPC _npc;
	private AbilityDef _def;
	private float _runningTime;
	private float _rushTime = 2.0f;

	public AIRushSkill(NPC npc) {
		_npc = npc;
		_def = npc.SkillDef;
	}

	public override bool Enter(object shareData = null) {
		if (_npc.Motion == MotionState.RUN || _npc.Motion == MotionState.RUSH) {
			_runningTime += Time.deltaTime;
			if (_runningTime >= _rushTime) {
				_npc.Info.speed = _npc.Definition.speed + _def.speedUp;
				_npc.Info.damage = Mathf.Floor(_npc.Definition.damage * _def.damageMultiple);
			}
		}
		// 跑完了，重新开始
		else {
			_npc.Info.speed = _npc.Definition.speed;
			_runningTime = 0f;
		}		
		return false;
	}

	public override bool Update() {
		return false;
	}
}
