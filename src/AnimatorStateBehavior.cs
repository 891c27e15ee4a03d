/*
 * Animator state hook that dispatches a key-frame event on the parent AnimationController when
 * playback crosses KeyTime seconds. It also dispatches a COMPLETE event once normalized time
 * reaches 1. The flag resets on each state entry, so COMPLETE fires at most once per entry.
 */
using UnityEngine;

public class AnimatorStateBehavior : StateMachineBehaviour {
	private bool _isComplete;
	private AnimationController _controlller;

	public AnimatorStateBehavior() {
	}

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		base.OnStateEnter(animator, stateInfo, layerIndex);
		_isComplete = false;
		_controlller = animator.GetComponentInParent<AnimationController>();
	}

	public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		base.OnStateUpdate(animator, stateInfo, layerIndex);
        if (!_isComplete) {
			if (stateInfo.normalizedTime >= 1f) {
				_isComplete = true;
			} else {
				float currTime = stateInfo.normalizedTime * stateInfo.length;
				// The window is one frame wide. With KeyTime 0.4 and deltaTime 0.02, a frame at
				// 0.41 fires and a frame at 0.43 does not.
				if (currTime >= _controlller.KeyTime && currTime <= _controlller.KeyTime + Time.deltaTime) {
					_controlller.DispatchEvent(new AnimationEvent(AnimationEvent.KEY_FRAME));
				}
			}

			if (_isComplete && _controlller != null) {
				_controlller.DispatchEvent(new BaseEvent(BaseEvent.COMPLETE, null));
			}
		}
	}

	public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		base.OnStateExit(animator, stateInfo, layerIndex);
	}
}
