/*
 * Base class for movement paths. Each subclass's Update writes the protected position, height,
 * heading and completion fields. Callers read these fields through the read-only properties after
 * each Update call.
 */
using UnityEngine;

public abstract class BasePath
{
    protected bool _isComplete;
    protected float _currHeight;
    protected Vector2 _currentP;
    protected float _degrees;

    /// <summary>
    /// 子类重写，根据路径具体类型定义实现方式
    /// </summary>
    public abstract void Update();

    //子类获取的参数
    public Vector2 CurrentP
    {
        get
        {
            return _currentP;
        }
    }

    public bool IsComplete
    {
        get
        {
            return _isComplete;
        }
    }

    public float CurrHeight
    {
        get
        {
            return _currHeight;
        }
    }
    public float Degrees
    {
        get
        {
            return _degrees;
        }
    }
} 
