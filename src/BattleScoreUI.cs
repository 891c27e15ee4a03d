/*
 * Shows each team's score out of 9 as a "n/9" label and a bar scaled horizontally to n/9, pinned
 * to the top-right corner of the battle UI root. Init sets both to zero, Show reads the current
 * totals from TeamModel and starts listening for SCORE_UPDATE, and each update tweens the bars.
 * Show also records the score labels per team so GetScoreUI can hand them out.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class BattleScoreUI:IBattleUI{
	
	Transform _parent;

	/// <summary>
	/// 队伍分值元素
	/// </summary>
	RectTransform _teamScoreUI;

	/// <summary>
	/// Maps UP to the Score0 label and DOWN to Score1; filled only by Show.
	/// </summary>
	Dictionary<EnumTeamLocale,RectTransform> _teamScoreUIDic;

	//队伍进度条
	RectTransform _upTeamBar;
	RectTransform _downTeamBar;
	//队伍分值
	Text _upTeamScoreTxt;
	Text _downTeamScoreTxt;

	public BattleScoreUI () {
		_parent = BattleCommonManager.UIRoot;
		_teamScoreUIDic = new Dictionary<EnumTeamLocale, RectTransform>();
	}

	public void Init(GameObject obj,object data = null)
	{
		_teamScoreUI = obj.GetComponent<RectTransform>();
		GameObjectUtil.AddChild(_parent,_teamScoreUI);
		// Offsets by the element's own size so it sits at the top-right corner.
		_teamScoreUI.localPosition = new Vector3(UIUtil.WIDTH-_teamScoreUI.rect.width,UIUtil.HEIGHT-_teamScoreUI.rect.height,0);

		_upTeamBar = CommonUtil.GetComponent<RectTransform> (_teamScoreUI, "Bar0");
		_downTeamBar = CommonUtil.GetComponent<RectTransform>(_teamScoreUI, "Bar1");
		_upTeamScoreTxt = CommonUtil.GetComponent<Text> (_teamScoreUI, "Score0");
		_downTeamScoreTxt = CommonUtil.GetComponent<Text> (_teamScoreUI, "Score1");

		_downTeamScoreTxt.text = "0/9";
		_upTeamScoreTxt.text = "0/9";
		UIUtil.SetScale (_upTeamBar, new Vector3 (0, 1, 1));
		UIUtil.SetScale (_downTeamBar, new Vector3 (0, 1, 1));
	}
	

	/// <summary>
	/// Bars jump straight to their value here, e.g. a total of 3 gives x-scale 3/9 ≈ 0.33.
	/// Dictionary.Add throws on an existing key, so Show may run only once unless Dispose clears
	/// the map in between.
	/// </summary>
	public void Show()
	{
		_upTeamScoreTxt.text = TeamModel.Instance.UpTeamTotalScore + "/9";
		_downTeamScoreTxt.text = TeamModel.Instance.DownTeamTotalScore + "/9";
		UIUtil.SetScale (_upTeamBar, new Vector3 (TeamModel.Instance.UpTeamTotalScore / 9.0f, 1, 1));
		UIUtil.SetScale (_downTeamBar, new Vector3 (TeamModel.Instance.DownTeamTotalScore / 9.0f, 1, 1));

		_teamScoreUIDic.Add(EnumTeamLocale.UP, CommonUtil.GetComponent<RectTransform>(_teamScoreUI, "Score0"));
		_teamScoreUIDic.Add(EnumTeamLocale.DOWN, CommonUtil.GetComponent<RectTransform>(_teamScoreUI, "Score1"));

		TeamModel.Instance.AddEventListener (TeamEvent.SCORE_UPDATE, OnScoreUpdate);
	}

	public void Dispose()
	{
		_teamScoreUIDic.Clear();
	}
	
	/// <summary>
	/// Throws KeyNotFoundException if Show has not run or Dispose has cleared the map.
	/// </summary>
	public RectTransform GetScoreUI(EnumTeamLocale teamLocale)
	{
		return _teamScoreUIDic[teamLocale];
	}

	private void OnScoreUpdate(BaseEvent evt)
	{
		_upTeamScoreTxt.text = TeamModel.Instance.UpTeamTotalScore + "/9";
		_downTeamScoreTxt.text = TeamModel.Instance.DownTeamTotalScore + "/9";
		// Unlike Show, updates tween each bar to its new scale over one second.
		_upTeamBar.DOScaleX(TeamModel.Instance.UpTeamTotalScore / 9.0f, 1);
		_downTeamBar.DOScaleX(TeamModel.Instance.DownTeamTotalScore / 9.0f, 1);
	}
}
