/*
 * Melee attack action. Start turns the NPC toward its target, sets ATTACK motion and listens for
 * the animation key frame at the ability's keyTime. On that key frame the action completes, spawns
 * the release effect at the facing-dependent shoot position and the explode effect on the target,
 * and applies damage only in single mode. Stop removes the key-frame listener.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AttackAction : BaseAction {
	public AttackAction(NPC npc) : base(npc) {
		
	}
	
	public override void Start() {
		// A dead target completes the action without animating.
		if (_npc.Target.IsDead()) {
			_state = EnumActionState.Complete;
			return;
		}
		base.Start();

		Vector2 direction = new Vector2();
		try {
			direction = _npc.Target.Position - _npc.Position;
		}
		catch (Exception e) {
			Debug.LogError(e.Message);
		}
		float rad = Mathf.Atan2(direction.y, direction.x);
		// Atan2 gives radians, and the product converts them to degrees for DirectionUtil.
		int dir = DirectionUtil.GetDirection(rad * 180f / Mathf.PI);
		_npc.AnimationControl.AddEventListener(AnimationEvent.KEY_FRAME, OnKeyFrame);
		// AnimatorStateBehavior reads KeyTime every frame, so it must be set before the animation
		// reaches that time.
		_npc.AnimationControl.KeyTime = _npc.AbilityDefinition.keyTime;
		_npc.Direction = dir;
		_npc.Motion = MotionState.ATTACK;
	}

	protected virtual void OnKeyFrame(BaseEvent evt) {
		// Unsubscribing first makes this handler run once, even if the key frame is dispatched
		// again.
		_npc.AnimationControl.RemoveEventListener(AnimationEvent.KEY_FRAME, OnKeyFrame);
		_state = EnumActionState.Complete;

		if (_npc.AbilityDefinition.releaseEffect > 0) {
			SceneEffect effect = PoolManager.GetEffect(AssetPathUtil.GetReleaseEffectPath(_npc.AbilityDefinition.releaseEffect));
			effect.SetParent(_npc.Parent);
			if (_npc.Definition.shootPos.Count > 0) {
				int dir = DirectionUtil.GetAnimationDirection(_npc.Direction);
				Vector2 shootPos = _npc.Definition.shootPos[dir];
				Vector2 pos = new Vector2(shootPos.x, _npc.Definition.shootPos[dir].y);
				// Flipped directions mirror the horizontal offset.
				if (DirectionUtil.IsFlip(_npc.Direction)) {
					pos.x = pos.x * -1;
				}

				effect.Position = _npc.Position + pos;
			}
		}

		if (!_npc.Target.IsDead()) {
			if (_npc.AbilityDefinition.explodeEffect > 0) {
				SceneEffect effect = PoolManager.GetEffect(AssetPathUtil.GetBoomEffectPath(_npc.AbilityDefinition.explodeEffect));
				effect.SetParent(_npc.Target.Parent);
				effect.Position = _npc.Target.Position + _npc.Target.Definition.damagePos;
			}

			// Outside single mode the effects still play, but no damage is applied here.
			if (!Global.IsSingleMode) {
				return;
			}
			if (_npc.AbilityDefinition.damageRange > 0) {
				List<NPC> list = NPCManager.GetOppontentList(_npc.GridPos, _npc.AbilityDefinition.damageRange, _npc.Info.teamID);
				foreach (NPC npc in list) {
					// Bit test: an NPC is hit only if every bit of its type is in the attacker's
					// targetType.
					if ((npc.Definition.type & _npc.Definition.targetType) == npc.Definition.type) {
						npc.BeDamaged((int)_npc.Definition.damage, true);
					}
				}
			} else {
				// Single-target hits use Info.damage, which a rush may have raised, and then reset
				// it to the base damage. Area hits use the definition's damage.
				_npc.Target.BeDamaged((int)_npc.Info.damage, true);
				_npc.Info.damage = _npc.Definition.damage;
			}
		}
	}
	
	public override void Stop() {
		_npc.AnimationControl.RemoveEventListener(AnimationEvent.KEY_FRAME, OnKeyFrame);
		base.Stop();
	}
}
