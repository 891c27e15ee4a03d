/*
 * Runs one attack for an NPC: Enter starts it at once, or, if the previous attack began less than
 * attackInterval ago, sets a waiting flag so that Update starts it once the interval has passed.
 * The attack is an ActionSequence handed to the NPC's ActionControl. Update marks the node Over
 * when that sequence completes, and Leave stops it.
 */
using UnityEngine;

public class AIAttack : BaseAINode {
	private NPC _npc;
	private ActionSequence _attackSequence;
	private float _interval;
	private float _lastAttackTime;
	private bool _isWaiting;

	public AIAttack(NPC npc) {
		_npc = npc;
		_interval = _npc.Definition.attackInterval;
	}

	public override bool Enter(object shareData = null) {
		// Zero means no attack has started yet. Example: with an interval of 1.0, a last attack at
		// 10.2 and entry at 10.7, the difference is 0.5, so the node waits.
		if (_lastAttackTime != 0f) {
			float dif = Time.time - _lastAttackTime;
			if (dif < _interval) {
				_isWaiting = true;
				return base.Enter(shareData);
			}
		}

		this.StartAttackAction();
		
		return base.Enter(shareData);
	}

	private void StartAttackAction() {
		_lastAttackTime = Time.time;
		_attackSequence = new ActionSequence(_npc);
		// A shootRange of exactly 1.5 gives melee and anything above it gives ranged; below 1.5
		// the sequence gets no action.
		if (_npc.AbilityDefinition.shootRange == 1.5) {
			_attackSequence.AddAction(new AttackAction(_npc));
		}
		// 远程
		else if (_npc.AbilityDefinition.shootRange > 1.5) {
			_attackSequence.AddAction(new ShootAction(_npc));
		}

		_attackSequence.Init(null);
		_npc.ActionControl.Switch(_attackSequence);
	}

	public override bool Update() {
		if (_isWaiting) {
			float dif = Time.time - _lastAttackTime;
			if (dif >= _interval) {
				this.StartAttackAction();
				_isWaiting = false;
			}
		}

		if (_attackSequence.GetState() == EnumActionState.Complete) {
			_state = EnumAIRunState.Over;
		}
		return true;
	}

	public override object Leave() {
		_npc.ActionControl.Stop(_attackSequence);
		return base.Leave();
	}
}
