/*
 * Tower is a building that starts idle and, once its base death effect has played, dispatches a
 * global TOWER_DEAD event carrying itself and its team ID.
 */
using UnityEngine;

public class Tower : Build
{

    public Tower()
    {
        _motionState = MotionState.IDLE;
    }

    public override void PlayDeadEffect()
    {
        base.PlayDeadEffect();
        //死亡后发送消息
        GlobalEventDispatcher.DispatchEvent(new TowerEvent(
                                        TowerEvent.TOWER_DEAD,
                                        this,
                                        Info.teamID));


    }
}
