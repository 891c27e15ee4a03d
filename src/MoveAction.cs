/*
 * Walks the NPC through the grid cells given as its data, converting each one to pixel coordinates
 * and moving toward it at Info.speed per second. Start faces the first cell and sets RUN. Each
 * Update advances through the waypoints, carries leftover step distance past a reached waypoint
 * into the next segment, updates facing, and switches to RUSH when speed exceeds the base speed.
 * The action completes on reaching the last cell.
 */
using System.Collections.Generic;
using UnityEngine;

public class MoveAction : BaseAction {
	private int _currentTargetPosIndex;
	private Vector2 _currentTargetPos;
	private Vector2 _lastPos;

	public MoveAction(NPC npc) : base(npc) {
	}

	private List<Vector2> _path {
		get { return (List<Vector2>) _data; }
	}
	
	public override void Start() {
		base.Start();

		_currentTargetPosIndex = 0;
		_lastPos = _npc.Position;
		// _path reads _data, set by Init, as a list of grid cells, and the list must not be empty.
		_currentTargetPos = MapUtil.GetPixcelPos((int) (_path[_currentTargetPosIndex].x), (int) (_path[_currentTargetPosIndex].y));
		Vector2 direction = _currentTargetPos - _lastPos;
		float degrees = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
		int dir = DirectionUtil.GetDirection(degrees);
		_npc.Direction = dir;
		_npc.Motion = MotionState.RUN;
	}
	
	public override void Update() {
		float movedDis = Vector2.Distance(_npc.Position, _lastPos);
		float targetDis = Vector2.Distance(_currentTargetPos, _lastPos);
		// Farther from the previous waypoint (or the start) than the current one is: passed it. Snap
		// to it if it is the last one, else move on.
		if (movedDis > targetDis) {
			if (_currentTargetPosIndex == _path.Count - 1) {
				_npc.Position = MapUtil.GetPixcelPos((int) (_path[_currentTargetPosIndex].x), (int) (_path[_currentTargetPosIndex].y));
				_state = EnumActionState.Complete;
				return;
			}
			_lastPos = _currentTargetPos;
			_currentTargetPosIndex++;
		}

		// Example: a speed of 100 and a deltaTime of 0.02 give a step of 2 units.
		float stepDis = _npc.Info.speed * Time.deltaTime;
		if (_npc.Info.speed > _npc.Definition.speed) {
			_npc.Motion = MotionState.RUSH;
		}
		_currentTargetPos = MapUtil.GetPixcelPos((int) (_path[_currentTargetPosIndex].x), (int) (_path[_currentTargetPosIndex].y));
		float distan = Vector2.Distance(_npc.Position, _currentTargetPos);
		if (distan >= stepDis) {
			Vector2 dir = _currentTargetPos - _npc.Position;
			dir.Normalize();
			dir *= stepDis;
			_npc.Position += dir;
			float rad = Mathf.Atan2(dir.y, dir.x);
			int direction = DirectionUtil.GetDirection(rad * 180f / Mathf.PI);
			_npc.Direction = direction;
		}
		else {
			// Leftover distance continues along the next segment, so the frame's full step is
			// used. Example: a step of 2 with 0.5 left to the waypoint moves 1.5 beyond it.
			float restDis = stepDis - distan;
			_npc.Position = MapUtil.GetPixcelPos((int) (_path[_currentTargetPosIndex].x), (int) (_path[_currentTargetPosIndex].y));
			if (_currentTargetPosIndex < _path.Count - 1) {
				_lastPos = _currentTargetPos;
				_currentTargetPosIndex++;
				_currentTargetPos = MapUtil.GetPixcelPos((int) (_path[_currentTargetPosIndex].x), (int) (_path[_currentTargetPosIndex].y));
				Vector2 dir = _currentTargetPos - _npc.Position;
				dir.Normalize();
				dir *= restDis;
				_npc.Position += dir;
				float rad = Mathf.Atan2(dir.y, dir.x);
				int direction = DirectionUtil.GetDirection(rad * 180f / Mathf.PI);
				_npc.Direction = direction;
			}
			else {
				_state = EnumActionState.Complete;
			}
		}
	}

	public override void Pause() {
		
	}

	public override int GetPriority() {
		return 0;
	}
}
