/*
 * Animates a loading bar and percentage text toward SceneLoadingManager.Percent and reports once
 * when it reaches 100%. Update raises the shown value by 0.02 per frame without passing the
 * target, then dispatches COMPLETE through its own dispatcher, which SceneLoadingManager listens
 * to. Reset rearms it for the next load.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SceneLoadingComponent : MonoBehaviour
{
    Text txt;
    Transform bar;
    GameObject multiImg;
    GameObject singleImg;
    //背景有单机新手和多机新手区别


    //Event
    EventDispatcher _dispatcher;


    void Awake()
    {
        txt = transform.FindChild("Text").GetComponent<Text>();
        bar = transform.FindChild("Bar");
        multiImg = transform.Find("multiImg").gameObject;
        singleImg = transform.Find("singleImg").gameObject;
        _dispatcher = new EventDispatcher();
        Reset();
    }

    float targetP;
    float p;
    float add = 0.02f;
    bool isComplete;

    void Update()
    {
        // After COMPLETE has fired, nothing updates until Reset.
        if (isComplete) return;

        targetP = SceneLoadingManager.Percent;      //当前load的进度
        // At 0.02 per frame, going from 0 to a target of 0.5 takes 25 frames. If Percent falls
        // below the shown value, the shown value drops to it at once.
        p += add;
        if (p > targetP)
        {
            p = targetP;
        }
        txt.text = (int)(p * 100) + "%";           //txt显示
        bar.localScale = new Vector3(p, bar.localScale.y);     

        // Since p is capped by Percent, this fires only after Percent itself reaches 1.
        if (p >= 1)     //全部完成
        {
            isComplete = true;
            _dispatcher.DispatchEvent(new BaseEvent(BaseEvent.COMPLETE));
        }
    }



    public EventDispatcher dispatcher { get { return _dispatcher; } }

    /// <summary>
    /// 设置单机新手loading界面和多人新手界面
    /// </summary>
    public bool isSingle
    {
        set
        {
            // Exactly one of the two backgrounds is active.
            multiImg.SetActive(!value);
            singleImg.SetActive(value);
        }
    }

    public void Reset()
    {
        isComplete = false;
        p = 0;
    }
}
