/*
 * Moves the NPC in a straight line toward one pixel position passed as its data, at Info.speed per
 * second. It faces its direction of travel and shows RUSH above the base speed. It snaps to the
 * target and completes once a frame's step would reach it.
 */
using UnityEngine;

public class SyncMoveAction : BaseAction {
	private Vector2 _currentTargetPos;
	private Vector2 _prevPos;

	public SyncMoveAction(NPC npc) : base(npc) {
		
	}

	public override void Start() {
		base.Start();
		_prevPos = _npc.Position;
		_currentTargetPos = (Vector2)_data;
		Vector2 direction = _currentTargetPos - _prevPos;
		float degrees = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
		int dir = DirectionUtil.GetDirection(degrees);
		_npc.Direction = dir;
		_npc.Motion = MotionState.RUN;
	}
	
	public void SyncPosition(Vector2 pixPox) {
	}

	public override void Update() {
		if (_npc.Info.speed > _npc.Definition.speed) {
			_npc.Motion = MotionState.RUSH;
		}
		
		float speed = _npc.Info.speed * Time.deltaTime;
		float distan = Vector2.Distance(_npc.Position, _currentTargetPos);
		// Example: with a speed of 100, a deltaTime of 0.02 and 1.5 units left, the step of 2
		// exceeds the distance, so the NPC snaps to the target.
		if (distan >= speed) {
			Vector2 dir = _currentTargetPos - _npc.Position;
			dir.Normalize ();
			dir *= speed;
			_npc.Position += dir;
			float rad = Mathf.Atan2(dir.y, dir.x);
			int direction = DirectionUtil.GetDirection(rad * 180f / Mathf.PI);
			_npc.Direction = direction;
		}
		else {
			_npc.Position = _currentTargetPos;
			_state = EnumActionState.Complete;
		}
	}

	public override void Pause() {
		
	}

	public override void Stop() {
		base.Stop();
	}

	public override int GetPriority() {
		return 0;
	}
}
