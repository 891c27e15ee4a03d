/*
 * Battle clock label placed at the top-left of the battle UI root, with an FPS readout that only
 * exists in debug builds. Update copies the time controller's formatted string into the label each
 * time it is called.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 战斗时间ui
/// </summary>
public class BattleTimeUI:IBattleUI
{
	/// <summary>
	/// timeui
	/// </summary>
	GameObject ui;

	BattleTimeController _timeCon;

	Text timeTxt;

	Text fpsTxt;
	
	public BattleTimeUI() {
		_timeCon = BattleCommonManager.TimeCon;
	}

	/// <summary>
	/// 初始化战斗时间面板
	/// </summary>
	/// <param name="obj">Object.</param>
	/// <param name="data">Data.</param>
	public void Init(GameObject obj,object data = null)
	{
		ui = obj;
		GameObjectUtil.AddChild(BattleCommonManager.UIRoot,ui.transform);

		RectTransform rect = ui.GetComponent<RectTransform>();
		// x 0 and y = HEIGHT minus the panel height put it at the top-left corner.
		rect.localPosition = new Vector3(0,UIUtil.HEIGHT - rect.rect.height);

		timeTxt = ui.transform.FindChild("Text").GetComponent<Text>();
		fpsTxt = ui.transform.FindChild("FpsTxt").GetComponent<Text>();


		timeTxt.text = "00:00";
		// The FPS label is hidden, and gets no ShowFPS component, unless Global.IsDebug is set.
		fpsTxt.gameObject.SetActive (Global.IsDebug);
		if (Global.IsDebug) {
			fpsTxt.gameObject.AddComponent<DebugUtil.ShowFPS> ();
		}
	}

	public void Show()
	{

	}

	public void Update()
	{
		timeTxt.text = _timeCon.countTimeStr;
	}

	public void Dispose()
	{

	}


}
