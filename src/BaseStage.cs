/// <summary>
/// 关卡
/// </summary>
public abstract class BaseStage
{
	/// <summary>
	/// Subclasses set this; the base class only exposes it.
	/// </summary>
	protected string _sceneName;
	protected bool _isShow;

    public string SceneName
    {
		get { return _sceneName; }
    }

    public bool IsShow
	{
		get{ return _isShow; }
    }

    public abstract void Init();
    public abstract void Update();
    public abstract void Dispose();
    public abstract EnumStageType GetSType();

	/// <summary>
	/// Show and Hide only toggle the flag that IsShow reports; overrides can add behaviour around
	/// it.
	/// </summary>
	public virtual void Show()
	{
		_isShow = true;
	}
	public virtual void Hide()
	{
		_isShow = false;
	}
}
