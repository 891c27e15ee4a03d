/// <summary>
/// Singleton per-second countdown that advances only when its owner calls Update each frame. Start
/// arms it with a number of seconds. Once a second of frame time has built up, Update decrements
/// the count and dispatches ON_TIMER. When the count runs out, Update clamps it to zero and also
/// dispatches TIMER_OVER. Stop disarms it without sending events, and Clear also removes every
/// listener.
/// </summary>
public class BattleCountDown : EventDispatcher
{
     private int _currTime;
     private bool _isStart;
     private float _passTime;

    static private BattleCountDown _instance; 
    private BattleCountDown(){}
    static public BattleCountDown Instance {
        get {
            if (_instance == null)  
            {
                _instance = new BattleCountDown();
            }  
            return _instance; 
        } 
    }  

    public int CurrTime {
        get {
            return _currTime;
        }
    }

    public void Start(int countSecond)
    {
        _currTime = countSecond;
        _isStart = true;
        _passTime = 0;
    }

    public void Update()
    {
        if (!_isStart) 
        {
            return;   
        }

        _passTime += UnityEngine.Time.deltaTime;
        if (_passTime >= 1)
        {
            _currTime--;

            // The fraction of frame time past one second is dropped here, not carried into the
            // next tick.
            _passTime = 0;
            DispatchEvent(new TimeEvent(TimeEvent.ON_TIMER));

            if (_currTime <= 0)
            {
                _currTime = 0;
                DispatchEvent(new TimeEvent(TimeEvent.TIMER_OVER));
            }
        }
    }

    public void Stop()
    {
        _isStart = false;
        _currTime = 0;
        _passTime = 0;
    }

    public void Clear()
    {
        Stop();
        RemoveAllEventListender();
    }
}
