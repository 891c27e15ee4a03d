/*
 * Refills a battle resource by one unit every three seconds, up to 10, and Percent gives a smooth
 * fill for display. Reset must run first, then upate on every frame.
 */
using UnityEngine;

public class WaterManager
{
    public WaterManager()
    {
    }

    private static int _water;
    private static float startTime;
    private static float percent;
    private static float startPercent;

    public static void Reset()
    {
        _water = 5;
        startPercent = 0.5f;
        startTime = Time.time;
    }

    public static void upate()
    {
        if( _water == 10 )
        {
            startTime = Time.time;
            percent = 1;
            startPercent = 1f;
            return;
        }

        float time = Time.time - startTime;
        // 0.033333335 × 3 s = 0.1, one unit's share; after Reset, percent climbs from 0.5 to 0.6
        // while water goes from 5 to 6.
        percent = (startPercent + 0.033333335f * time);
        if( time >= 3f )
        {
            // 回复
            _water++;
            startPercent += 0.1f;
            startTime = Time.time;
        }
    }

    public static float Percent { get { return percent; }}
    public static int Water { get { return _water; }}

    public static bool UseWater(int n)
    {
        if( _water < n )
        {
            return false;
        }

        _water -= n;
        startPercent = _water / 10f;
        return true;
    }
}
