/*
 * Voice button for multiplayer battles. Clicking asks MicPhoneManager to record; when it reports a
 * duration, the button is swapped for a countdown that restores it at zero. While this client is
 * not talking, every frame greys the button and adds a UIFocus whenever the manager reports
 * someone talking, and undoes both when talking stops.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MicPhoneUI:MonoBehaviour
{

	Button micPhoneBtn;

	Text timeTxt;

	int speakTime = 0;

	bool isSelfTalk = false;

	Image btnImg;

	/// <summary>
	/// Button's original colour, captured in Awake so it can be restored after greying.
	/// </summary>
	Color selfColor;

	UIFocus uiFocus;
	public MicPhoneUI(){

	}

	void Awake()
	{
		btnImg = CommonUtil.GetComponent<Image>(this.transform, "Image");
		selfColor = btnImg.color;
		micPhoneBtn = CommonUtil.GetComponent<Button>(this.transform, "Image");
		timeTxt = CommonUtil.GetComponent<Text>(this.transform, "timeTxt");
		timeTxt.gameObject.SetActive (false);
		EventTriggerListener.Get (micPhoneBtn.gameObject).onClick = OnMicPhoneClick;
	}

	/// <summary>
	/// Visible only when the microphone is enabled and the battle is not single mode.
	/// </summary>
	public void Show()
	{
		if (Global.IsShowMicphone) {
			if (Global.IsSingleMode) {
				gameObject.SetActive (false);
			} else {
				gameObject.SetActive (true);
			}
		} else {
			gameObject.SetActive (false);
		}
	}

	void OnMicPhoneClick(GameObject go)
	{
		Debuger.Log ("MicPhoneBtnClick");
		SingletonBase<MicPhoneManager>.Instance.ToSpeak (OnSpeakOk);
	}

	/// <summary>
	/// Any running countdown is cancelled first, so a second callback restarts the count instead of
	/// running two at once. With zero delay the first tick fires at once: for sec = 3 the label
	/// goes 3, 2, 1, 0, then the button returns.
	/// </summary>
	void OnSpeakOk(int sec)
	{
		micPhoneBtn.gameObject.SetActive (false);
		timeTxt.gameObject.SetActive (true);
		speakTime = sec;
		timeTxt.text = sec.ToString ();
		CancelInvoke ("RefreshSpeakTime");
		isSelfTalk = true;
		InvokeRepeating ("RefreshSpeakTime", 0, 1.0f);
	}

	void RefreshSpeakTime()
	{
		speakTime--;
		timeTxt.text = speakTime.ToString ();

		if (speakTime <= 0) {
			isSelfTalk = false;
			CancelInvoke ("RefreshSpeakTime");
			micPhoneBtn.gameObject.SetActive (true);
			timeTxt.gameObject.SetActive (false);

		}
	}

	void Update()
	{
		if (!isSelfTalk && Global.IsShowMicphone) {
			RefreshMicPhoneBtn ();
		}
	}

	void RefreshMicPhoneBtn()
	{
		// The uiFocus null check makes each change happen once per talking span rather than every
		// frame.
		if (!isSelfTalk && Global.IsShowMicphone) {
			if (SingletonBase<MicPhoneManager>.Instance.isTalking) {
				if (uiFocus == null) {
					btnImg.color = Color.grey;
					uiFocus = micPhoneBtn.gameObject.AddComponent<UIFocus> ();
				}
			} else {
				if (uiFocus != null) {
					btnImg.color = selfColor;
					Destroy (uiFocus);
					uiFocus = null;
				}
			}
		}
	}

	/// <summary>
	/// 析构
	/// </summary>
	public void Dispose(){
		CancelInvoke ("RefreshSpeakTime");
	}
}
