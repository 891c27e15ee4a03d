/*
 * Login scene controller: finds the name field and buttons, fills in a name, and on login saves
 * the trimmed name to LoginManager and PlayerPrefs before starting the game. It also registers the
 * UI root with StageManager, opens the card and QQ modules from their buttons, and keeps a DEBUG
 * listener on the global dispatcher from Awake until OnDestroy.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 游戏入口场景，处理登录逻辑
/// </summary>
public class GameMainScene:MonoBehaviour
{
	InputField _userNameLb;
	
	InputField _passWordLb;

	Button _loginBtn;
	Button _randomBtn;
	Button _qqBtn;
	bool isInit;

	
	Transform _uiRoot;

	public GameMainScene()
	{
	}

	void Awake()
	{
		// StageManager.UIRoot is set here first, before anything else in the scene can use it.
		_uiRoot = GameObject.Find("UI_ROOT/UI").transform; 
		StageManager.UIRoot = _uiRoot;

		_userNameLb = CommonUtil.GetComponent<InputField>(transform,"LoginBG/InputBg/UserNameLb");
		_passWordLb = CommonUtil.GetComponent<InputField>(transform,"LoginBG/InputBg/PassWordLb");
		_loginBtn = CommonUtil.GetComponent<Button>(transform,"LoginBG/LoginBtn");
		_randomBtn = CommonUtil.GetComponent<Button>(transform, "LoginBG/InputBg/RandomBtn");
		EventTriggerListener.Get (_randomBtn.gameObject).onClick = OnRandomName;
		EventTriggerListener.Get(_loginBtn.gameObject).onClick = OnStartGame;

		GameObject bg = GameObject.Find ("Canvas/Bg");
		UIUtil.SetSize (bg.transform, UIUtil.WIDTH, UIUtil.HEIGHT);
		
		GlobalEventDispatcher.AddEventListener(BaseEvent.DEBUG,onDebug);

		Init();

		Button cardBtn = CommonUtil.GetComponent<Button>(transform, "Buttons/cardBtn");
		EventTriggerListener.Get(cardBtn.gameObject).onClick = ShowMyCard;

		_qqBtn = CommonUtil.GetComponent<Button>(transform, "Buttons/qqBtn");
		EventTriggerListener.Get(_qqBtn.gameObject).onClick = OnQQBtnClick;
	}

	void OnQQBtnClick(GameObject obj)
	{
		ModuleManager.Show(ModuleEnum.ATTENTION_QQ_PANEL,null,true);
	}

	void ShowMyCard(GameObject obj)
	{
		ModuleManager.Show (ModuleEnum.MY_CARD_PANEL, null, true);
	}

	private void Init()
	{
		isInit = true;

		// A saved, non-empty LOCAL_NAME only chooses this branch; the text shown comes from
		// LoginManager.Name, not from the stored value. Otherwise a generated name is used.
		if(PlayerPrefs.HasKey("LOCAL_NAME")&&PlayerPrefs.GetString("LOCAL_NAME") != string.Empty)
		{
			_userNameLb.text = LoginManager.Name;
		}else
		{
			_userNameLb.text = StringUtil.GetName();
		}

		
		_loginBtn.gameObject.SetActive(true);
		_randomBtn.gameObject.SetActive(true);
	}

	void onDebug(BaseEvent e)
	{
	}

	private void OnStartGame(GameObject go)
	{
		// Trimmed, so leading or trailing spaces are never saved or used as the name.
		LoginManager.Name = _userNameLb.text.Trim();
        PlayerPrefs.SetString("LOCAL_NAME", LoginManager.Name);

		MainEntry.Instance.StartGame();
	}

	private void OnRandomName(GameObject go)
	{
		_userNameLb.text = StringUtil.GetName();
	}

	void Start()
	{
	}

	void Update()
	{
		if (!isInit) {
			return;		
		}
	}

	void OnDestroy()
	{
		GlobalEventDispatcher.RemoveEventListener(BaseEvent.DEBUG, onDebug);
	}
}
