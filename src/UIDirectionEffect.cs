/*
 * An arrow graphic that swings horizontally around the Position x it has when Show is called, then
 * disposes itself. Show registers OnUpdate to run every frame and picks the starting direction.
 * OnUpdate moves at 120 units per second, reverses 30 units either side of the start and counts
 * arrivals at the right end.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 镜头方向效果
/// </summary>
public class UIDirectionEffect: UIContainer
{
    #region 常量
    private const int _RANGE = 30;      // 移动值

    private const float _SPEED = 120;    // 移动速度

    private const int _TIMES = 3;   // 次数
    #endregion

    #region 变量
    private float _currSpee;    // 当前速度

    private int _currTimes; // 当前移动次数

    private float _regionX; // 区域
    #endregion

    #region 资源
    private string _url;    // 预制绝对路径
    #endregion

    #region 构造函数
    public UIDirectionEffect():base(100,100)
    {
        //加载预制体
        _url = AssetPathUtil.GetBattleUI("UIDirectionEffect");
        LoaderManager.Load(_url, EnumResouceType.GAMEOBJECT, OnLoadComplete);
    }
    #endregion

    #region 功能方法
    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="isRight"></param>
    public void Show(bool isRight = true)
    {
        // Starting at -1 means the fourth arrival at +30 brings the count to 3 and disposes.
        // Moving right first that takes 0.25 s plus three 1-second cycles, 3.25 s; starting left
        // it takes 3.75 s.
        _currTimes = -1;
        _regionX = Position.x;
        MainEntry.RunInUpdate(OnUpdate);
        if (!isRight)
        {
            _currSpee = -_SPEED;
            // Turns the graphic 180 degrees about y to flip it horizontally for the left direction.
            _container.transform.localRotation = Quaternion.Euler(0, 180, 0);
        }
        else
        {
            _currSpee = _SPEED;
        }
    }

    /// <summary>
    /// 更新位置
    /// </summary>
    public void OnUpdate()
    {
        if (_isDispose)
        {
            return;
        }

        // Each step is speed times frame time: at 60 frames per second that is 2 units, so a
        // reversal may happen slightly past the ±30 limit.
        Position = new Vector3(_currSpee * Time.deltaTime + Position.x, Position.y, 0);
        if (_currSpee > 0)
        {
            if (Position.x - _regionX >= _RANGE)
            {
                _currSpee = -_SPEED;
                _currTimes++;
            }
        }
        else if (_currSpee < 0)
        {
            if (Position.x - _regionX <= -_RANGE)
            {
                _currSpee = _SPEED;
            }
        }

        if (_currTimes == _TIMES)
        {
            Dispose();
        }
    }

    /// <summary>
    /// 释放资源
    /// </summary>
    public override void Dispose()
    {
        //卸载资源
        LoaderManager.Unload(_url, OnLoadComplete);
        // Unregistering stops further OnUpdate calls once the effect ends.
        MainEntry.CancelRunInUpdate(OnUpdate);
        base.Dispose();
    }
    #endregion

    #region 事件监听
    /// <summary>
    /// 加载完成
    /// </summary>
    /// <param name="content"></param>
    private void OnLoadComplete(object content)
    {
        AddChild((GameObject)content);
    }
    #endregion
}
