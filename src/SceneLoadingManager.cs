/*
 * Loads a list of assets one at a time behind a loading screen that persists across scenes, and
 * runs a callback when the bar completes. Setup must run before anything else: it keeps the root,
 * adds the bar component and listens for its COMPLETE event. StartLoad resets the state and shows
 * the screen. Start and OnLoadComplete then alternate, setting Percent to the fraction of items
 * done. When the bar reaches 100%, the callback runs and Hide is scheduled.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SceneLoadingManager
{
    static Transform root;

    static float _percent;              // 当前进度，由外部设置 AppRoot
    public static float Percent { get { return _percent; } set { _percent = value; } }

    static int index;                   // loadingList 的索引
    static List<SceneLoadingModel> _list;
    static bool _isDependList;          // 处理场景的时候是否依赖loadingList 中裸文件（不带游戏对象）的内容
    static bool _isDone;                // 是否处理完loadingList 中的数据

    static Action _action;              // load 完成的时候触发的callback

    public static bool IsDone { get { return _isDone; } }

    static SceneLoadingComponent component;
    static Action bn;


    public static void Setup(Transform _root)
    {
        root = _root;
        UnityEngine.Object.DontDestroyOnLoad(root);
        component = root.gameObject.AddComponent<SceneLoadingComponent>();
        root.gameObject.SetActive(false);

        //全部加载完成之后会触发对应的callback()
        component.dispatcher.AddEventListener(BaseEvent.COMPLETE, onLoadComplete);
    }

    static void onLoadComplete(BaseEvent e)
    {
        // Hide is scheduled with a delay value of 500 / 1000.0f = 0.5, while the callback below
        // runs immediately.
        SetTimeout.Start(() =>
        {
            Hide();
        }, 500 / 1000.0f, true);

        if (_action != null)
        {
            _action();
        }
        
    }


    public static void Show()
    {
        root.gameObject.SetActive(true);
        component.isSingle = Global.IsSingleMode;
    }

    public static void Hide()
    {
        root.gameObject.SetActive(false);
    }

    public static void StartLoad(
        List<SceneLoadingModel> list,
        Action action = null,           //加载完成后的事件
        bool isDependList = true        //完成后是否占位
        )
    {
        index = 0;
        _percent = 0;                   // 上次加载留下的进度归0
        _list = list;                   //场景loading 场景和loadingUI 是不同的，场景loading拥有loading的manager
        _action = action;
        _isDependList = isDependList;
        component.Reset();              //进度条归0
        Show();                         //显示loading UI

        // With isDependList false nothing is loaded and Percent stays at 0, so the bar
        // completes only if Percent is set to 1 from outside.
        if (_isDependList)
        {
            Start();
        }
    }

    /// <summary>
    /// 开始加载列表里的内容
    /// </summary>
    static void Start()
    {
        _isDone = false;
        // Past the last item the sequence stops and IsDone becomes true; it is false while any
        // item is pending.
        if (index >= _list.Count)
        {
            _isDone = true;
            return;
        }

        SceneLoadingModel model = _list[index];
        // Only one load runs at a time; the next one is started from OnLoadComplete.
        LoaderManager.Load(model.AssetUrl, model.type, OnLoadComplete);
    }

    /// <summary>
    /// Callback
    /// </summary>
    /// <param name="content"></param>
    static void OnLoadComplete(System.Object content)
    {
        SceneLoadingModel model = _list[index];
        if (model.UI != null)
        {
            // The loaded content is cast to GameObject and a copy is instantiated, so a model with
            // a UI must load a GameObject asset.
            model.UI.Init(GameObject.Instantiate((GameObject)content), model.data);
        }
        index++;
        // With 4 items, Percent steps through 0.25, 0.5, 0.75 and 1.0, and only the last step lets
        // the bar complete.
        _percent = index * 1.0f / _list.Count;
        Start();
    }
}

/// <summary>
/// Describes one asset to load: its URL, its resource type (a GameObject by default), an optional
/// UI and the data passed to that UI with the instance.
/// </summary>
public class SceneLoadingModel
{
    public string AssetUrl;
    public EnumResouceType type;
    public IBattleUI UI;
    public System.Object data;

    public SceneLoadingModel(
        string url,
        IBattleUI ui = null,
        System.Object data = null,
        EnumResouceType type = EnumResouceType.GAMEOBJECT
        )
    {
        AssetUrl = url;
        this.type = type;
        UI = ui;
        this.data = data;
    }
}
