/*
 * Loads the result prefab asynchronously under the battle UI root, so all setup happens in
 * OnLoadComplete. It fills in three player names per team and each team's total out of 9, sets the
 * win and lose tags, and animates both score bars from empty to score/9 over one second. Both
 * buttons stop the bar tweens and then switch stage.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class BattleResultPanel
{
    private Button _restartButton;
    private Button _returnButton;

    private GameObject _parent;
    private GameObject _content;

    private Tweener _upBarTweener;
    private Tweener _downBarTweener;


    public BattleResultPanel()
    {
        _parent = BattleCommonManager.UIRoot.gameObject;

        LoaderManager.Load(AssetPathUtil.GetBattleUI("BattleResultPanel"),EnumResouceType.GAMEOBJECT, OnLoadComplete);
    }

    private void OnLoadComplete(object content)
    {
        _content = GameObjectUtil.AddChild(_parent, (GameObject)content);

        RectTransform rect = _content.GetComponent<RectTransform>();
        // Stretches the loaded panel to the full UI size.
        rect.sizeDelta = new Vector2(UIUtil.WIDTH, UIUtil.HEIGHT);

        _restartButton = CommonUtil.GetComponent<Button>(_content.transform, "RestartBtn");
        _returnButton = CommonUtil.GetComponent<Button>(_content.transform, "ReturnBtn");

        EventTriggerListener.Get(_restartButton.gameObject).onClick = OnRestart;
        EventTriggerListener.Get(_returnButton.gameObject).onClick = OnReturn;


        List<int> uList = TeamModel.Instance.UpTeamScore;
        List<int> dList = TeamModel.Instance.DownTeamScore;

        // Reads indexes 0–2 of both team lists, so each list must hold at least three players.
        for (int i = 0; i < 3; i++)
        {
            Text upName = CommonUtil.GetComponent<Text>(_content.transform,"UpTeamName" + i);
            upName.text = TeamModel.Instance.GetPlayerName(TeamModel.Instance.UpTeamList[i]);

            Text dName = CommonUtil.GetComponent<Text>(_content.transform, "DownTeamName" + i);
            dName.text = TeamModel.Instance.GetPlayerName(TeamModel.Instance.DownTeamList[i]);

            Text upTri = CommonUtil.GetComponent<Text>(_content.transform, "UpTeamTribe" + i);
            upTri.text = "尚未加入部落";

            Text dTri = CommonUtil.GetComponent<Text>(_content.transform, "DownTeamTribe" + i);
            dTri.text = "尚未加入部落";
        }

        Text upTeamScore = CommonUtil.GetComponent<Text>(_content.transform, "UpTeamScore");
        // Scores are shown out of a fixed 9, matching the bar scale below.
        upTeamScore.text = TeamModel.Instance.UpTeamTotalScore + "/9";

        Text downTeamScore = CommonUtil.GetComponent<Text>(_content.transform, "DownTeamScore");
        downTeamScore.text = TeamModel.Instance.DownTeamTotalScore + "/9";

        //胜负标签
        if(TeamModel.Instance.UpTeamTotalScore > TeamModel.Instance.DownTeamTotalScore)
        {
            // When the up team wins, only WinTag is hidden; when it loses, only LoseTag is hidden;
            // a tie hides both.
            _content.transform.FindChild("WinTag").gameObject.SetActive(false);
        }
        else if(TeamModel.Instance.UpTeamTotalScore < TeamModel.Instance.DownTeamTotalScore)
        {
            _content.transform.FindChild("LoseTag").gameObject.SetActive(false);
        }
        else
        {
            _content.transform.FindChild("WinTag").gameObject.SetActive(false);
            _content.transform.FindChild("LoseTag").gameObject.SetActive(false);
        }

        Transform upBar = _content.transform.FindChild("UpTeamBar");
        upBar.SetScale(new Vector3(0,1,1));
        // Dividing by 9f keeps the result a float; a score of 6 scales the bar to about 0.667,
        // while integer division would give 0.
        _upBarTweener = upBar.DOScaleX(TeamModel.Instance.UpTeamTotalScore / 9f, 1);

        Transform dnBar = _content.transform.FindChild("DownTeamBar");
        dnBar.SetScale(new Vector3(0,1,1));
        _downBarTweener = dnBar.DOScaleX(TeamModel.Instance.DownTeamTotalScore / 9f, 1);
    }

    private void OnRestart(GameObject go)
    {
        // Stops both bar tweens before the stage changes so they do not keep scaling the panel
        // being left.
        _downBarTweener.Kill();
        _upBarTweener.Kill();

        StageManager.Show(EnumStageType.BATTLE);
    }

    private void OnReturn(GameObject go)
    {
        _downBarTweener.Kill();
        _upBarTweener.Kill();

        StageManager.Show(EnumStageType.UI);
    }
}
