/*
 * Stage bound to GameMainScene whose init, update and dispose do nothing; Show defers to
 * BaseStage.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIStage : BaseStage {

    public UIStage() {
        _sceneName = "GameMainScene";
    }

	public override EnumStageType GetSType() {
		return EnumStageType.UI;
	}

	public override void Init() {
	}

	public override void Show() {
		base.Show();
	}

	public override void Update() {
	}

	public override void Dispose() {
	}
} 
