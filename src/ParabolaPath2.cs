/*
 * Moves a point along an arc toward an end point. A ground point travels straight at constant
 * horizontal speed while a separate height, added to its y, rises and falls under gravity. Start
 * sets up the motion, and Update advances it by frame time until the total flight time is reached.
 */
using UnityEngine;
/// <summary>
/// 抛物线路径，一头一尾
/// </summary>
public class ParabolaPath2 : BasePath
{
    /// <summary>
    /// 底部目标点
    /// </summary>
    private Vector2 _endP;

    /// <summary>
    /// Overwritten by Start in both branches.
    /// </summary>
    private float _gravity = -4000;
    /// <summary>
    /// 当前上升速度
    /// </summary>
    private float _currUpSpeed;
    /// <summary>
    /// 水平推进点
    /// </summary>
    private Vector2 _horizontalP;
    /// <summary>
    /// 水平方向
    /// </summary>
    private Vector2 _dir;
    /// <summary>
    /// 水平速度
    /// </summary>
    private float _hSpeed;
    /// <summary>
    /// 当前水平上飞的时间
    /// </summary>
    private float _currTime;
    /// <summary>
    /// 总的水平移动时间
    /// </summary>
    private float _totalTime;
    public ParabolaPath2()
    {

    }

    public void Start(Vector2 startP, Vector2 endP, float hSpeed,float gravity, float initialHeight = 0)
    {

        _isComplete = false;
        _currentP = startP;
        // The ground line starts initialHeight below startP, so the visible start equals the
        // ground point plus the height.
        _horizontalP = new Vector2(startP.x, startP.y - initialHeight);
        _endP = endP;
        _hSpeed = hSpeed;
        _dir = (_endP - _horizontalP).normalized;
        float rad = Mathf.Atan2(_dir.y, _dir.x);
        _degrees = rad * 180 / Mathf.PI;
        float dis = Vector2.Distance(_horizontalP, endP);
        _totalTime = dis / hSpeed;
        _currTime = 0;
        _currHeight = initialHeight;
        if (initialHeight > 0)
        {
            // From a height, vertical speed starts at zero and gravity is chosen so the height
            // reaches 0 at totalTime. For example, h = 100 and T = 1 give gravity -200.
            _currUpSpeed = 0;
            _gravity = -2 * _currHeight / (_totalTime * _totalTime);
        }
        else
        {
            // From the ground, a launch speed of -g*T/2 brings the arc back to height 0 at T. For
            // example, gravity 4000 and T 0.5 give a speed of 1000.
            _gravity = -gravity;
            _currUpSpeed = _gravity * _totalTime / 2 * -1;
        }
    }

    public override void Update()
    {
        if (_isComplete)
        {
            return;
        }
        _currTime += Time.deltaTime;
        // Time, not distance, decides completion. The point then snaps to endP, absorbing the
        // small height left by the frame-step integration.
        if (_currTime >= _totalTime)
        {
            _currentP = _endP;
            _isComplete = true;
            return;
        }
        _horizontalP += Time.deltaTime * _hSpeed * _dir;
        _currUpSpeed += _gravity * Time.deltaTime;
        _currHeight += _currUpSpeed * Time.deltaTime;
        _currentP.Set(_horizontalP.x, _horizontalP.y + _currHeight);
    }
}
