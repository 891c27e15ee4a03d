/*
 * Keeps one stage per type and switches between them. Show hides the current stage and starts an
 * async scene load. Update calls Init once that load finishes, then forwards per-frame updates
 * while the stage is shown. Setup must run before Show, which looks stages up in the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StageManager {
    private static BaseStage _currentStage;
	private static EnumStageType _currentStageType;
	private static Dictionary<EnumStageType, BaseStage> _stageDic;
	private static AsyncOperation _loadingOperation;
	private static Transform _uiRoot;
    public StageManager() {
       
    }

	public static void Show(EnumStageType type) {
		_currentStageType = type;
        if (_currentStage != null) {
            _currentStage.Hide ();
        }
        _currentStage = _stageDic[_currentStageType];
        _loadingOperation = SceneManager.LoadSceneAsync(_currentStage.SceneName);
	}

	public static void Update() {
        // Clearing _loadingOperation right after Init makes Init run once per load.
        if (_loadingOperation != null && _loadingOperation.isDone) {
            _currentStage.Init ();
            _loadingOperation = null;
        }
		if (_currentStage != null && _currentStage.IsShow) {
			_currentStage.Update();
		}
	}

    /// <summary>
    /// Reports false while a scene is loading or no stage is set.
    /// </summary>
    public static bool IsShow () {
        if (_loadingOperation != null) {
            return false;
        }
        if (_currentStage == null) {
            return false;
        }
        return _currentStage.IsShow;
    }

	public static void Setup() {
		_stageDic = new Dictionary<EnumStageType, BaseStage> ();
		_stageDic [EnumStageType.BATTLE] = new BattleStage();
        _stageDic [EnumStageType.UI] = new UIStage ();
        _stageDic [EnumStageType.ONLINE_BATTLE] = new OnlineBattleStage();
	}

    public static BaseStage CurrentScene {
        get { return _currentStage; }
    }

	public static Transform UIRoot {
		get { return _uiRoot; }
		set {
			_uiRoot = value;
            // Assigning the root also resizes it to UIUtil's width and height.
            UIUtil.SetSize (_uiRoot,UIUtil.WIDTH, UIUtil.HEIGHT);
		}
	}

}
