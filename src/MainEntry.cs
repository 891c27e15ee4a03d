/*
 * Boots the game from a persistent root object: Awake starts crash reporting and analytics, makes
 * a random account, prepares the UI and loading helpers and hooks the login events. Start then
 * fetches the Main XML config from streaming assets, applies its flags and server address, sets up
 * the game managers, and either finishes loading offline or logs in. OnGameInit, handed to
 * SceneLoadingManager.StartLoad, loads the main scene. Until Start finishes, Update skips all
 * per-frame work; after that it runs the registered callbacks, the one-shot next-frame actions and
 * the loader and stage updates.
 */
using UnityEngine;
using System.Collections;
using System.Xml;
using System;

public class MainEntry : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and null until then, so static callers of Instance must not run before this
    /// component's Awake.
    /// </summary>
    private static MainEntry _instance;

    /// <summary>
    /// Multicast delegates shared by all callers: the RunIn methods add to them and Update or
    /// LateUpdate invoke them. Adding the same method twice makes it run twice per frame, and one
    /// Cancel call removes only one copy.
    /// </summary>
    private static Action _nextFrameCall;
    private static Action _updateFrameList;
    private static Action _lateUpdateList;

    private bool isInit = false;

    public static MainEntry Instance
    {
        get
        {
            return _instance;
        }
    }

    public static void RunInUpdate(Action function)
    {
        _updateFrameList += function;
    }

    public static void CancelRunInUpdate(Action function)
    {
        if (_updateFrameList != null)
        {
            _updateFrameList -= function;
        }
    }

    public static void RunInLateUpdate(Action function)
    {
        _lateUpdateList += function;
    }

    public static void CancelRunInLateUpdate(Action function)
    {
        if (_lateUpdateList != null)
        {
            _lateUpdateList -= function;
        }
    }

    /// <summary>
    /// Each action added here runs once, on the first Update after init, and is then dropped.
    /// </summary>
    public static void RunInNextFrame(Action function)
    {
        _nextFrameCall += function;
    }

    /// <summary>
    /// Runs before Start, so the UI, path and loading helpers exist before Start uses AssetPathUtil
    /// to build the config path.
    /// </summary>
    void Awake()
    {
        _instance = this;

        DontDestroyOnLoad(this.gameObject);

        // Helper object holding ExternalCode, kept across scene loads like this object.
        GameObject javaGo = new GameObject();
        javaGo.name = "javaObject";
        javaGo.AddComponent<ExternalCode>();

        DontDestroyOnLoad(javaGo);
        // Bugly
        BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
        BuglyAgent.EnableExceptionHandler();

        Umeng.Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", "Android");

        // 开启测试日志
        Umeng.Analytics.SetLogEnabled(true);

        // 创建一个随机账号
        LoginManager.Account = UnityEngine.Random.Range(999, 9999999).ToString();
        // 新建本地化存储
        LoginManager.InitAccountCache();

        //初始化ui根节点
        UIUtil.Setup(GetComponent<Canvas>());
        //初始化资源路径工具
        AssetPathUtil.Setup();

        // Needs a scene object named LoadingRoot; without it Find returns null and .transform
        // throws.
        SceneLoadingManager.Setup(GameObject.Find("LoadingRoot").transform); ;

        _infoTxt = GameObject.Find("Canvas/InfoTxt").GetComponent<UnityEngine.UI.Text>();

        // Listeners are added before Start can call Login, so neither login result is missed.
        AddLoginEvent();
    }

    private static void AddLoginEvent()
    {
        LoginManager.AddEventListener("loginError", OnLoginError);
        LoginManager.AddEventListener("loginSuccess", OnLoginSuccess);
    }

    private static UnityEngine.UI.Text _infoTxt;
    /// <summary>
    /// The listeners stay registered after an error, so the result of a later login attempt still
    /// arrives.
    /// </summary>
    static void OnLoginError(BaseEvent evt)
    {
        _infoTxt.text = evt.EventObj.ToString();
        _infoTxt.color = new Color(255, 0, 0);
    }

    static void OnLoginSuccess(BaseEvent evt)
    {
        // Both listeners are removed so a later login event can't touch the loading progress
        // again.
        LoginManager.RemoveEventListener("loginError", OnLoginError);
        LoginManager.RemoveEventListener("loginSuccess", OnLoginSuccess);

        // The same step the offline branch in Start takes to complete the loading progress.
        SceneLoadingManager.Percent = 1;
    }

    /// <summary>
    /// The request starts before the loading screen is shown, so the download and the display
    /// overlap; the yield resumes once the request completes.
    /// </summary>
    IEnumerator Start()
    {
        string mainXml = AssetPathUtil.StreamingAssetPath + "/" + "Main" + AssetPathUtil.XML_SUFFIX;
        WWW www = new WWW(mainXml);

        // 展示开屏页面
        SceneLoadingManager.StartLoad(null, OnGameInit, false);
        // 显示游戏初始化页面
        SceneLoadingManager.Percent = 0.5f;

        yield return www;

        XmlDocument configDoc = new XmlDocument();

        configDoc.LoadXml(www.text);

        // Only direct children of the root element are read; a document without a root element
        // throws here.
        XmlNodeList nodeList = configDoc.SelectSingleNode("root").ChildNodes;

        for (int i = 0; i < nodeList.Count; i++)
        {
            // Every child must be an element; a comment or text node fails this cast.
            XmlElement elementXml = (XmlElement)nodeList[i];

            if (elementXml.Name == "content")
            {
                // Only the exact value "1" turns a flag on; any other value, or a missing
                // attribute, leaves it false. For example, isOffline="1" skips the Login call
                // below.
                Global.IsDebug = (elementXml.GetAttribute("isDebug") == "1");
                Global.IsOffLine = (elementXml.GetAttribute("isOffline") == "1");
                Global.IsAI = (elementXml.GetAttribute("isOpenAI") == "1");

                LoginManager.IP = elementXml.GetAttribute("ip");
                // The port must parse as an unsigned integer, or Convert.ToUInt32 throws and Start
                // stops before any manager is set up.
                LoginManager.PORT = Convert.ToUInt32(elementXml.GetAttribute("port"));
            }
        }

        // Set up after the config is read, so the Global flags and the server address are final
        // when each manager starts.
        LoaderManager.Setup();

        StageManager.Setup(); //场景和模块管理器

        ConfigManager.Setup(); //设定数据处理

        PoolManager.Setup(transform.FindChild("PoolRoot")); //对象池管理器

        TimeManager.Setup(); //时间管理器

        MicPhoneManager.Instance.Setup();

        TeamHeartBeatListener.Setup();
        BattleHeartBeatListener.Setup();

        CardLibraryManager.Setup();

        // Offline mode never contacts the login server; progress goes straight to 1.
        if (Global.IsOffLine)
        {
            // 离线游戏直接设置进度
            SceneLoadingManager.Percent = 1;
        }
        else
        {
            // 游戏登录
            LoginManager.Login(LoginManager.Account, LoginManager.Password);
        }

        //初始化ui container
        Global.UIContainerPrefab = (GameObject)Resources.Load(AssetPathUtil.GetUI("UIContainer"));

        // Only from here on does Update run callbacks and the loader and stage updates, and
        // StartGame stops returning early.
        isInit = true;
    }

    static void OnGameInit()
    {
        // Static because it is passed as a callback, so it reaches the component through Instance,
        // which Awake has already set.
        Instance.EnterMainScene();
    }

    void Update()
    {
        if (!isInit)
        {
            return;
        }

        if (_updateFrameList != null)
        {
            _updateFrameList();
        }

        if (_nextFrameCall != null)
        {
            // The invocation list is copied and each action is removed before it runs, so an
            // action that calls RunInNextFrame again is queued for the next frame instead of
            // looping in this one.
            Delegate[] tempNextFrameList = _nextFrameCall.GetInvocationList();
            foreach (Action item in tempNextFrameList)
            {
                _nextFrameCall -= item;
                item();
            }
        }

        LoaderManager.Update();

        StageManager.Update();
    }

    void LateUpdate()
    {
        // Unlike Update, this does not wait for isInit, so late callbacks can run during startup.
        if (_lateUpdateList != null)
        {
            _lateUpdateList();
        }
    }

    public void ConnectGameServer()
    {
        // The Connect listener removes itself on the first success, so each ConnectGameServer call
        // starts the online game at most once.
        SocketManager.AddEventListener("Connect", OnGameServerConnect);
        SocketManager.Connect(LoginManager.GameServerInfo.Address);
    }

    //连接游戏服务器成功的回调
    void OnGameServerConnect(BaseEvent evt)
    {
        DebugConsole.Instance.Log("Game Server Connect Success !!!");
        SocketManager.RemoveEventListener("Connect", OnGameServerConnect);

        //开启games
        StartOnlineGame();
    }

    /// <summary>
    /// 进入主场景
    /// </summary>
    public void EnterMainScene()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("GameMainScene");
        // The loading screen stays up for one more second after the scene load is requested, then
        // hides.
        SetTimeout.Start(() => { SceneLoadingManager.Hide(); }, 1.0f);
    }
    /// <summary>
    /// 开始游戏
    /// </summary>
    public void StartGame()
    {
        // Returns silently if Start hasn't finished yet.
        if (!isInit)
        {
            return;
        }
        UnityEngine.Debug.Log("Game Start !!!");
        MicPhoneManager.Instance.InitUDPAudio();
        StageManager.Show(EnumStageType.BATTLE);
    }
    //开始网络战斗
    public void StartOnlineGame()
    {
        UnityEngine.Debug.Log("StartOnlineGame!!!");
        StageManager.Show(EnumStageType.ONLINE_BATTLE);
    }

    void OnDestroy()
    {
        SocketManager.Close(false);
        TeamSocketManager.Close(false);
    }
}
