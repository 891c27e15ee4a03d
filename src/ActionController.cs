/*
 * Holds at most one current BaseAction and forwards Update and FixedUpdate to it. Switch stops the
 * previous action before starting the new one.
 */
using UnityEngine;

/// <summary>
/// 动作控制器
/// </summary>
public class ActionController : EventDispatcher
{
    private BaseAction _currentSequence;
    public ActionController()
    {

    }

    public void Switch(BaseAction newSequence)
    {
        if (_currentSequence != null)
        {
            _currentSequence.Stop();
        }

        _currentSequence = newSequence;
        // newSequence must not be null, since Start is called on it directly.
        _currentSequence.Start();
    }

    public void Stop(BaseAction sequence)
    {
        // A reference to an action that has already been replaced is ignored, so it cannot stop
        // its successor.
        if (_currentSequence == sequence)
        {
            _currentSequence.Stop();
            _currentSequence = null;
        }
    }

    public void Update()
    {
        if (_currentSequence != null)
        {
            _currentSequence.Update();
        }
    }

    public void FixedUpdate()
    {
        if (_currentSequence != null)
        {
            _currentSequence.FixedUpdate();
        }
    }

    /// <summary>
    /// 当前序列
    /// </summary>
    public BaseAction CurrentSequence()
    {
        return _currentSequence;
    }
}
