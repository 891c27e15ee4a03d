/*
 * Pops up a team's total score out of 9 with a progress bar. The prefab is chosen by team locale
 * and the container starts inactive; after loading, it listens for SCORE_UPDATE and remembers its
 * side's total. Show runs a chain of tweens: the popup scales from 0 to 1 in 0.5 s, then the text
 * updates and the bar scales to score / 9 over 1 s. Finally the popup shrinks back in 0.5 s,
 * deactivates and dispatches COMPLETE. Each step kills and clears its own tweener, and Dispose
 * kills whichever is still running.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 队伍分数增长
/// </summary>
public class UITeamScoreAdd: UIContainer
{
    #region 变量
    private EnumTeamLocale _teamLocale; // 队伍位置

    private GameObject _mainUI;

    private Text _scoreTxt;

    private RectTransform _bar;

    private int _currScore; // 当前分数

    private Tweener _mainUITweener;

    private Tweener _barTweener;
    #endregion

    #region 资源
    private string _url;    // 预制绝对路径
    #endregion

    #region 构造函数
    public UITeamScoreAdd(EnumTeamLocale teamLocale):base(592,159)
    {
        _teamLocale = teamLocale;
        // The locale's integer value is appended to the prefab name, so each locale loads its own
        // prefab.
        _url = AssetPathUtil.GetBattleUI("UITeamScoreAdd" + (int)_teamLocale);
        LoaderManager.Load(_url, EnumResouceType.GAMEOBJECT, OnLoadComplete);
        SetActive(false);
    }
    #endregion

    /// <summary>
    /// 加载内容
    /// </summary>
    /// <param name="content"></param>
    private void OnLoadComplete(object content)
    {
        _mainUI = AddChild((GameObject)content);
        _scoreTxt = CommonUtil.GetComponent<Text>(_mainUI.transform, "Score");
        _scoreTxt.text = "0/9";

        _bar = CommonUtil.GetComponent<RectTransform>(_mainUI.transform, "Bar");

        // The score listener starts only after loading, so _currScore stays 0 until the first
        // SCORE_UPDATE after that.
        TeamModel.Instance.AddEventListener(TeamEvent.SCORE_UPDATE, OnScoreUpdate);
        UIUtil.SetScale(_bar, new Vector3(0, 1, 1));
    }

    #region 增加动画
    /// <summary>
    /// 分数更新
    /// </summary>
    /// <param name="evt"></param>
    private void OnScoreUpdate(BaseEvent evt)
    {
        if (_teamLocale == EnumTeamLocale.UP)
        {
            _currScore = TeamModel.Instance.UpTeamTotalScore;
        }
        else
        {
            _currScore = TeamModel.Instance.DownTeamTotalScore;
        }
    }

    /// <summary>
    /// 显示
    /// </summary>
    public void Show()
    {
        SetActive(true);
        // _mainUI is assigned in OnLoadComplete, so Show must not be called before the prefab has
        // loaded.
        UIUtil.SetScale(_mainUI.transform, new Vector3(0, 0, 1));
        if (_mainUITweener != null)
        {
            _mainUITweener.Kill(false);
        }
        _mainUITweener = _mainUI.transform.DOScale(Vector3.one, 0.5F);
        _mainUITweener.OnComplete(OnMainUITweenComplete);
    }

    /// <summary>
    /// 主UI增长完成
    /// </summary>
    private void OnMainUITweenComplete()
    {
        _mainUITweener.Kill(false);
        _mainUITweener = null;

        _scoreTxt.text = _currScore + "/9";
        if (_barTweener != null)
        {
            _barTweener.Kill(false);
        }
        // A score of 6 scales the bar to 6 / 9.0 = 0.667. The bar is not reset between shows, so
        // it grows from the previous score's width.
        _barTweener = _bar.DOScaleX(_currScore / 9.0f, 1f);
        _barTweener.OnComplete(OnBarTweenCompete);
    }

    /// <summary>
    /// 进度条增长完成
    /// </summary>
    private void OnBarTweenCompete()
    {
        _barTweener.Kill(false);
        _barTweener = null;

        _mainUITweener = _mainUI.transform.DOScale(Vector3.zero, 0.5F);
        _mainUITweener.OnComplete(OnMainUIHide);
    }

    /// <summary>
    /// 主UI隐藏
    /// </summary>
    private void OnMainUIHide()
    {
        _mainUITweener.Kill(false);
        _mainUITweener = null;

        SetActive(false);
        DispatchEvent(new BaseEvent(BaseEvent.COMPLETE,null));
    }
    #endregion

    /// <summary>
    /// 释放资源
    /// </summary>
    public override void Dispose()
    {
        TeamModel.Instance.RemoveEventListener(TeamEvent.SCORE_UPDATE, OnScoreUpdate);
        LoaderManager.Unload(_url, OnLoadComplete);
        if (_barTweener != null)
        {
            _barTweener.Kill(false);
        }
        if (_mainUITweener != null)
        {
            _mainUITweener.Kill(false);
        }
        base.Dispose();
    }
}
