/*
 * Picks a target for the NPC. It keeps a living current target, otherwise takes the closest enemy
 * in guard range, otherwise the closest tower, and fails entry only when all three give nothing.
 */
using UnityEngine;

public class AISearchEnemy : BaseAINode, IAINode {
	private NPC _npc;

	public AISearchEnemy(NPC npc) {
		_npc = npc;
	}

	public override bool Enter(object shareData = null) {
		// 进入攻击前检查自己是否有攻击目标，如果有并且没有死亡，行进到目标最近的攻击位置
		if (_npc.Target != null && !_npc.Target.IsDead()) {
			return base.Enter(shareData);
		}

		// 1.优先找英雄
		_npc.Target = NPCManager.GetClosestEnemyInGuardRange(_npc);
		if (_npc.Target != null) {
			return base.Enter(shareData);
		}
		
		// 2.找库墙
		_npc.Target = NPCManager.GetClosestTower(_npc);

		return _npc.Target != null && base.Enter(shareData);
	}

	public override bool Update() {
		_state = EnumAIRunState.Over;
		return true;
	}
}
