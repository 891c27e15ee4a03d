/*
 * Component that plays an NPC's animation states on a main Animator and an optional avatar
 * Animator, and relays animation events through its own EventDispatcher. Play builds the state
 * name from the motion plus the direction. SetAnimator and AddAnimator resume the last state on an
 * Animator attached later, so Play may be called before any Animator exists. AnimatorStateBehavior
 * reads KeyTime to raise key-frame events.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class AnimationController : MonoBehaviour, IEventDispatcher {
	private Animator _animator;
	private Animator _avatarAnimator;
	private string _paraName;
	private int _currentConditionValue;
	private EventDispatcher _dispatcher;
	private int _animDirection;
	private float _keyTime = 1f;
	public AnimationController() {
		_paraName = "MotionState";
		_dispatcher = new EventDispatcher();
	}

	public void Play(int motionState, int direction) {
		_animDirection = DirectionUtil.GetAnimationDirection(direction);
		// The state name is the sum written as text. With ATTACK (300) and an animation direction
		// of 2, the state played is "302".
		int anims = motionState + _animDirection;
		if (_animator != null) {
			// An unchanged state is not restarted, except ATTACK, which replays from the start for
			// each attack.
			if (_currentConditionValue != anims || motionState == MotionState.ATTACK) {
				_animator.Play(anims.ToString(), 0, 0.0f);
				if (_avatarAnimator != null) {
					_avatarAnimator.Play(anims.ToString(), 0, 0.0f);
				}
			}
		}

		_currentConditionValue = anims;
	}
	
	public void SetAnimator(Animator animator) {
		_animator = animator;
		if (_currentConditionValue != 0) {
			_animator.Play(_currentConditionValue.ToString(), 0, 0.0f);
			if (_avatarAnimator != null) {
				_avatarAnimator.Play(_currentConditionValue.ToString(), 0, 0.0f);
			}
		}
	}

	public void AddAnimator(Animator animator) {
		_avatarAnimator = animator;
		if (_animator != null) {
			// The avatar starts at the main Animator's normalized time so that both stay in step.
			_avatarAnimator.Play(_currentConditionValue.ToString(), 0, _animator.GetCurrentAnimatorStateInfo(0).normalizedTime);
		}
	}

	public void Dispose() {
		RemoveAllEventListender();
        if (_animator != null)
        {
            _animator = null;
        }
        _avatarAnimator = null;
	}

	public float KeyTime {
		get { return _keyTime; }
		set { _keyTime = value; }
	}

	public bool HasEventListener(string type) {
		return _dispatcher.HasEventListener(type);
	}
	
	public void AddEventListener(string type, Action<BaseEvent> listener) {
		_dispatcher.AddEventListener(type, listener);
	}

	public void RemoveAllEventListender() {
		_dispatcher.RemoveAllEventListender();
	}
	
	public void DispatchEvent(BaseEvent evt) {
		_dispatcher.DispatchEvent(evt);
	}

	public void RemoveEventListener(string type, Action<BaseEvent> listener) {
		_dispatcher.RemoveEventListener(type, listener);
	}
}
