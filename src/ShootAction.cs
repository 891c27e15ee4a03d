/*
 * Ranged variant of AttackAction. The inherited Start still turns toward the target and waits for
 * the key frame. On the key frame this class spawns a bullet from the shoot position toward the
 * target in single mode, instead of hitting directly, and then completes.
 */
using UnityEngine;

public class ShootAction : AttackAction {
	public ShootAction(NPC npc) : base(npc) {
	}

	protected override void OnKeyFrame(BaseEvent evt) {
		_npc.AnimationControl.RemoveEventListener(BaseEvent.COMPLETE, OnKeyFrame);
		if (!_npc.Target.IsDead() && Global.IsSingleMode) {
			BulletInfo info = new BulletInfo();
			info.ownerDef = _npc.Definition;
			info.abilityDef = _npc.AbilityDefinition;
			info.taret = _npc.Target;
			info.bornPos = _npc.Position;
			info.teamID = _npc.Info.teamID;

			if (_npc.Definition.shootPos.Count > 0) {
				int dir = DirectionUtil.GetAnimationDirection(_npc.Direction);
				Vector2 shootPos = _npc.Definition.shootPos[dir];
				Vector2 pos = new Vector2(shootPos.x, _npc.Definition.shootPos[dir].y);
				if (DirectionUtil.IsFlip(_npc.Direction)) {
					pos.x = pos.x * -1;
				}
				info.bornPos += pos;
				// The bullet's height is the vertical part of the shoot offset.
				info.height = pos.y;
			}
			BulletManager.CreateBullet(info);
		}
		_state = EnumActionState.Complete;	
	}
}
