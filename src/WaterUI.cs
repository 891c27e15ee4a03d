/*
 * Water (resource) bar driven by a WaterController: advances the controller once per frame, sets
 * the background bar straight to its Percent, tweens the main bar to Water/10 when the water
 * changes, and shows the water count as text.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class WaterUI: MonoBehaviour
{
	Transform barBg;
	
	Transform bar;

	Text waterText;

	WaterController _waterCon;

	float barPer = 0.5f;
	
	public WaterUI() {

	}
	
	void Awake()
	{
		barBg = transform.Find ("Bar_bg");
		bar = transform.Find("Bar");
		waterText = transform.Find ("Text").GetComponent<Text>();
		UIUtil.SetScale (barBg, new Vector3 (0, 1, 1));
		// Starts at half scale until the first Update sets the real value.
		UIUtil.SetScale (bar, new Vector3(barPer,1,1));
	}


	public void Init(WaterController con)
	{
		_waterCon = con;
		_waterCon.Reset ();
	}

	void Update()
	{
		if (_waterCon == null) {
			return;
		}
		_waterCon.Update();
		UIUtil.SetScale (barBg, new Vector3(_waterCon.Percent,1,1));
		// Water 7 gives a target of 0.7; a new 0.2-second tween starts only when the target
		// changes, not every frame.
		if (_waterCon.Water / 10.0f != barPer) {
			barPer = _waterCon.Water / 10.0f;
			DoTween();
		}
		waterText.text = _waterCon.Water.ToString();
	}

	void DoTween()
	{
		bar.DOScaleX (barPer,0.2f);
	}
}
