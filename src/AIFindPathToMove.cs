/*
 * Moves the NPC along a grid path from MapData toward its target's cell by running a MoveAction on
 * ActionControl. Update finishes when the move completes, and Leave stops it.
 */
using System.Collections.Generic;
using UnityEngine;

public class AIFindPathToMove : BaseAINode {
	private NPC _npc;
	private BaseAction _moveAction;

	public AIFindPathToMove(NPC actor) {
		_npc = actor;
	}

	public override bool Enter(object shareData = null) {
		// Needs a non-null _npc.Target.
		Vector2 targetPos = _npc.Target.GridPos;
		Vector2 npcPos = _npc.GridPos;
		
		List<Vector2> path;
		path = MapData.Instance.FindPath(npcPos, targetPos);
		// A path of zero or one point gives nothing to walk, so entry fails and no action starts.
		if (path.Count <= 1) {
			return false;
		}

		path.RemoveAt(0);
		
		_moveAction = new MoveAction(_npc);
		_moveAction.Init(path);
		_npc.ActionControl.Switch(_moveAction);

		return base.Enter(shareData);
	}

	public override bool Update() {
		if (_moveAction.GetState() == EnumActionState.Complete) {
			_state = EnumAIRunState.Over;
		}
		return true;
	}

	public override object Leave() {
		_npc.ActionControl.Stop(_moveAction);
		return base.Leave();
	}
}
