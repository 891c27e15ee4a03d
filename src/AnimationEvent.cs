/*
 * Event raised when an animation state passes its controller's KeyTime.
 */
using UnityEngine;

public class AnimationEvent : BaseEvent {
	public AnimationEvent(string type) : base(type, null) {
	}

	public static string KEY_FRAME = "KeyFrame";
}
