/// <summary>
/// Motion codes spaced by 100, so that a direction can be added to name an animation state.
/// </summary>
public class MotionState {
	public MotionState() {
	}

	public static int IDLE = 100;
	public static int RUN = 200;
	public static int ATTACK = 300;
	public static int RUSH = 400;
}
