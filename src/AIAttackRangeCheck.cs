/*
 * Gate node that succeeds only when the NPC has a living target within shootRange grid cells. If
 * the current target is missing, dead or out of range, it takes another enemy from NPCManager.
 * Update ends the node at once.
 */
using UnityEngine;

public class AIAttackRangeCheck : BaseAINode {
	private NPC _npc;

	public AIAttackRangeCheck(NPC npc) {
		_npc = npc;
	}

	public override bool Enter(object shareData = null) {
		if (_npc.Target != null && !_npc.Target.IsDead()) {
			float dif = Vector2.Distance(_npc.GridPos, _npc.Target.GridPos);
			if (dif <= _npc.AbilityDefinition.shootRange) {
				return base.Enter(shareData);
			}
		
			NPC target = NPCManager.GetEnemyInAttackRange(_npc);
			if (target == null) {
				return false;
			}
			else {
				_npc.Target = target;
				return base.Enter(shareData);
			}
		}
		
		NPC enemy = NPCManager.GetEnemyInAttackRange(_npc);
		if (enemy == null) {
			return false;
		}
		else {
			_npc.Target = enemy;
			return base.Enter(shareData);
		}				
	}
	
	public override bool Update() {
		_state = EnumAIRunState.Over;
		return true;
	}
}
