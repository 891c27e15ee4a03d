/*
 * Shows a short pop-up text under StageManager.UIRoot, tinted by type; it drifts upward and is
 * destroyed after a delay.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class PopManager
{
    public PopManager()
    {
    }

    private static GameObject curObj;
    public static void ShowSimpleItem(string str, POP_TYPE type = POP_TYPE.normal, float time = 1.5f)
    {
        Transform uiRoot = StageManager.UIRoot;
        GameObject popObj = (GameObject)GameObject.Instantiate(Resources.Load(AssetPathUtil.GetUI("PopItem")));
        GameObjectUtil.AddChild(uiRoot, popObj.transform);
        UIUtil.CenterToScreen(popObj.transform);
        Color color = Color.white;
        switch (type)
        {
            case POP_TYPE.normal:
                color = Color.white;
                break;
            case POP_TYPE.warning:
                // Warning pop-ups get a fixed tint; any other type stays white.
                color = new Color((212f / 255f), (0f / 255f), (92f / 255f), 1f);
                break;

            default:
                break;
        }

        Text _txt = popObj.transform.FindChild("Text").GetComponent<Text>();
        _txt.text = str;
        _txt.color = color;
        curObj = popObj;
        RectTransform rect = popObj.GetComponent<RectTransform>();
        Vector3 pos = rect.localPosition;
        // Starts 50 units below HEIGHT/2 and rises to it over one second; with a HEIGHT of 1280 it
        // moves from 590 to 640.
        rect.localPosition = new Vector3(pos.x, UIUtil.HEIGHT / 2 - 50, pos.z);

        // Destruction is timed separately from the tween, so a time under one second destroys the
        // pop-up before the move ends.
        popObj.transform.DOLocalMoveY(UIUtil.HEIGHT / 2, 1.0f);

        // 定时销毁
        SetTimeout.Start(() => { UnityEngine.Object.Destroy(popObj); }, time);
    }
}
