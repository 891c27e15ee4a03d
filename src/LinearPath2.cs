/*
 * Moves a point along a straight line from a start point to an end point at constant speed. Each
 * Update call advances it by speed times the frame time.
 */
using UnityEngine;
/// <summary>
/// 直线类型路径，首尾两点
/// </summary>
public class LinearPath2 : BasePath
{
    /// <summary>
    /// startP 起点;endP 终点
    /// </summary>
    private Vector2 _startP, _endP;
    /// <summary>
    /// 移动方向单位向量
    /// </summary>
    private Vector2 _directionVec;
    /// <summary>
    /// 移动速度
    /// </summary>
    private float _speed;
    /// <summary>
    /// 剩余移动距离
    /// </summary>
    private float _leftDis;

    public LinearPath2()
    {
    }

    /// <summary>
    /// Must be called before Update. It resets completion, so one instance can be restarted.
    /// Degrees is the heading from Atan2: 0 points along +x and 90 along +y.
    /// </summary>
    public void Start(Vector2 startP, Vector2 endP, float speed)
    {
        _isComplete = false;
        _startP = startP;
        _endP = endP;
        _speed = speed;
        _directionVec = (_endP - _startP).normalized;
        _currentP = _startP;
        _leftDis = Vector2.Distance(_currentP, _endP);
        float rad = Mathf.Atan2(_directionVec.y, _directionVec.x);
        _degrees = rad * 180 / Mathf.PI;
    }

    public override void Update()
    {
        if (IsComplete)
        {
            return;
        }
        float dis = _speed * Time.deltaTime;
        // Snaps to the end instead of overshooting. With 10 remaining, speed 100 and a 0.2 s
        // frame, the step is 20, so the path completes exactly at endP.
        if (dis >= _leftDis)
        {
            _currentP = _endP;
            _isComplete = true;
        }
        else
        {
            _currentP += _directionVec * dis;
            _leftDis -= dis;
        }
    }
}
