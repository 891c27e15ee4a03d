/*
 * Tracks the water resource and its bar fill. The fill grows from startPercent at 1/30 per second
 * times waterSpeed, so one unit takes 3 seconds, or 1.5 after double water. In single mode that
 * growth adds units locally; online the fill stops at the next unit and counts come from server
 * updates. Reset must run first, since waterSpeed is 0 until then and no time accumulates.
 */
using UnityEngine;

/// <summary>
/// Resource runs from 0 to 10 units. percent is the bar fill from 0 to 1, where 0.1 is one unit. startPercent
/// is the fill at startTime, and the bar grows from it over time.
/// </summary>
public class WaterController : EventDispatcher
{
    int _water;//当前圣水数量

    /// <summary>
    /// 当前圣水开始增长的时间
    /// </summary>
    float startTime;
    float percent;//当前圣水的百分比
    float startPercent;
    int waterSpeed;//圣水增长速度

    BattleTimeController _timeCon;

    public WaterController()
    {
        SocketManager.AddCmdListener(CmdId.UpdateWater, OnUpdateWater);
        _timeCon = BattleCommonManager.TimeCon;
        _timeCon.AddEventListener(BattleTimeEvent.DOUBLE_WATER, onDoubleWater);
    }

    private void onDoubleWater(BaseEvent e)
    {
        SpeedUp();
    }

    void OnUpdateWater(BaseEvent evt)
    {
        SocketEvent se = evt as SocketEvent;
        usercmd.UpdtWater msg = se.GetData<usercmd.UpdtWater>();

        if (DebugManager.isBattleWaterLog)
        {
            Debug.Log("[Water...] Left Water:" + msg.NumLeft);
        }
        //set local water value without tween
        int spent = _water - msg.NumLeft;
        _water = msg.NumLeft;
        if (spent < 0)
        {
            percent = _water / 10.0f;
        }
        else
        {
            percent -= spent / 10.0f;
        }
        if (percent < 0)
        {
            percent = 0;
        }
        startPercent = percent;
        startTime = Time.time;
    }

    public void Dispose()
    {
        SocketManager.RemoveCmdListener(usercmd.MsgType.UpdateWater, OnUpdateWater);
        _timeCon.RemoveEventListener(BattleTimeEvent.DOUBLE_WATER, onDoubleWater);
        _timeCon = null;
    }

    public void Reset()
    {
        _water = 5;
        startPercent = 0.5f;
        startTime = Time.time;
        waterSpeed = 1;
    }

    public void Update()
    {
        if (Global.IsSingleMode)
        {
            UpdateSingleModel();
        }
        else
        {
            UpdateOnline();
        }
    }

    void UpdateSingleModel()
    {
        // At 10 units the bar is pinned full and growth stops.
        if (_water == 10)
        {
            percent = 1;
            startPercent = 1;
            return;
        }
        float gameTime = GetGameTime();
        percent = startPercent + (0.033333334f) * gameTime;
        // After 3 seconds of scaled time one unit is added and the next interval starts from the
        // raised base.
        if (gameTime >= 3.0f)
        {
            _water++;
            startPercent += 0.1f;
            startTime = Time.time;
        }
    }

    void UpdateOnline()
    {
        if (_water == 10)
        {
            percent = 1;
            startPercent = 1;
            return;
        }
        float gameTime = GetGameTime();
        percent = startPercent + (0.033333334f) * gameTime;

        // Online the fill is capped at the next unit boundary: with 4 water it stops at 0.5 until
        // the server raises the count.
        if (percent >= (_water + 1) / 10.0f)
        {
            percent = (_water + 1) / 10.0f;
            startPercent = percent;
            startTime = Time.time;
        }
    }

    float GetGameTime()
    {
        return (Time.time - startTime) * waterSpeed;
    }

    public float Percent
    {
        get
        {
            return percent;
        }
    }

    public int Water
    {
        get
        {
            return _water;
        }
    }

    public bool UseWater(int n)
    {
        if (_water < n)
        {
            return false;
        }
        _water -= n;
        // Lowering startPercent drops the bar by n units while it keeps growing: 5 water at base
        // 0.5 minus 3 leaves 2 at base 0.2; with too little water nothing changes and false is
        // returned.
        startPercent -= n / 10.0f;
        return true;
    }

    /// <summary>
    /// 双倍圣水增长速度
    /// </summary>
    public void SpeedUp()
    {
        waterSpeed = 2;
    }
}
