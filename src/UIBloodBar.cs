/*
 * Draws a floating health bar for a battlefield unit from a prefab that is chosen by team side and
 * home battle index and loaded asynchronously. Name, HP and active state may be set before the
 * prefab arrives. They are kept in fields and applied in OnLoadComplete, and later calls update
 * the loaded widgets directly. SetActive toggles the bar and moves the level label. Dispose resets
 * the widgets and returns the instance to PoolManager under its team ID.
 */
using UnityEngine;

public class UIBloodBar : UIContainer
{
    private RectTransform _barRectTransF;
    private Vector3 _scale;
    private int _maxHP;
    private int _curHP;
    private float _shiftY;
    private int _level;
    private UnityEngine.UI.Text _txtLevel;

    private string _name;
    private UnityEngine.UI.Text _txtName;
    private string _url;
    private GameObject _content;
    private int _teamID;
	public UIBloodBar(int teamID) :base(100,100)
    {
        _teamID = teamID;
        int index = TeamModel.Instance.GetHomeBattleIndex(teamID);
        // The upper team gets the enemy prefab. For example, index 2 loads
        // "BloodBar/EnemyBloodBar2", while the other team loads "BloodBar/BloodBar2".
        if (TeamModel.Instance.IsUpTeam(teamID))
        {
            _url = AssetPathUtil.GetBattleUI("BloodBar/EnemyBloodBar" + index);
        }
        else {
            _url = AssetPathUtil.GetBattleUI("BloodBar/BloodBar" + index);
        }
        LoaderManager.Load(_url, EnumResouceType.GAMEOBJECT, OnLoadComplete);
        _scale = Vector3.one;

    }

    public void SetName(string name)
    {
        _name = name;
        if (_txtName != null)
        {
            // The name container only becomes visible once a name is set; Reset hides it again.
            _nameContent.SetActive(true);
            _txtName.text = name;
        }
    }

    public void SetTeamID(int teamID)
    {
        _teamID = teamID;
    }

    protected void OnLoadComplete(object content)
    {
        _content = AddChild((GameObject)content);
        var rt = _content.GetComponent<RectTransform>();
        // Shifts the prefab by half its size so that it is centred on the container origin; a 120
        // by 20 prefab lands at (-60, -10).
        _content.transform.localPosition = new Vector3(-rt.sizeDelta.x / 2f, -rt.sizeDelta.y / 2f, 0);
        _nameContent = _content.transform.FindChild("NameContent").gameObject;
        _barContent = _content.transform.FindChild("BarContent").gameObject;
        _txtName = CommonUtil.GetComponent<UnityEngine.UI.Text>(_nameContent.transform, "TxtName");
        _barRectTransF = CommonUtil.GetComponent<RectTransform>(_barContent.transform, "Bar");
        _levelTransform = _content.transform.FindChild("LevelContent");
        _txtLevel = CommonUtil.GetComponent<UnityEngine.UI.Text>(_levelTransform, "TxtLevel");
        
        // Applies a name that was given through SetName before the prefab finished loading.
        if (_name != null && _name != string.Empty)
        {
            _nameContent.SetActive(true);
            _txtName.text = _name;
        }

        // Applies the HP most recently passed to Update. Negative HP is clamped to an empty bar.
        float scaleX = (float)_curHP / _maxHP;
        _scale.x = Mathf.Max(scaleX, 0);
        _barRectTransF.localScale = _scale;
        // Replays the active state requested before loading, which also places the level label.
        SetActive(_isActive);
    }

    public void Update(int curHP,int maxHP,bool  isActive = true)
    {
        
		_maxHP = maxHP;
		_curHP = curHP;

        

        if (_barRectTransF != null)
        {
            // The bar width is the remaining HP fraction; for example, 30 of 120 HP scales the bar
            // to 0.25.
            float scaleX = (float)_curHP / _maxHP;
            _scale.x = Mathf.Max(scaleX, 0);
            _barRectTransF.localScale = _scale;
        }
        // Update can only switch the bar on. Passing isActive false leaves the current state
        // unchanged.
        if (isActive && !_isActive)
        {
            SetActive(true);
        }
    }
    public override Vector3 Position
    {
        get
        {
            return base.Position;
        }
        set
        {
            // Raises every assigned position by the offset from SetShiftY, so the bar sits above
            // the unit it follows.
            value.y += _shiftY;
            base.Position = value;
        }
    }
    public void SetLevel(int level)
    {
        _level = level;
        if (_txtLevel != null) _txtLevel.text = _level.ToString();
    }
	public void SetShiftY(float y)
	{
		_shiftY = y;
	}

    private GameObject _nameContent;

    private GameObject _barContent;

    private Transform _levelTransform;

    private Vector3 _showBarLevelPos = Vector3.zero;

    private Vector3 _hideBarLevelpos = new Vector3(32, 0, 0);

    public override void SetActive(bool value)
    {
        _isActive = value;
        // Before the prefab loads, only the flag is stored; OnLoadComplete applies it later.
        if (_content == null) return;

        _barContent.SetActive(value);
        if (value)
        {
            _levelTransform.localPosition = _showBarLevelPos;
        }
        else
        {
            // With the bar hidden, the level label moves 32 units along x from its shown position.
            _levelTransform.localPosition = _hideBarLevelpos;
        }
    }

    public void Reset()
    {
        // Does nothing until the prefab has loaded.
        if (_content == null) return;
        _txtName.text = string.Empty;
        _txtLevel.text = "1";
        _isActive = false;
        _nameContent.SetActive(false);
        SetActive(_isActive);
    }

    public override void Dispose()
    {
        // Instead of being destroyed, the bar is cleared and pooled per team so it can be reused.
        Reset();
        PoolManager.AddBloodBar(_teamID, this);
    }

}
