/*
 * Displays one card's details (image, cost and name) with Use and Info buttons whose clicks are
 * forwarded to the UseHandler and InfoHandler delegates. Setting Info fills the visuals. Setting
 * CardStatus then chooses which buttons show and computes the background height, which Update
 * applies. The CardStatus setter writes into the current info, so Info has to be assigned first.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 卡的详细信息
/// </summary>
public class DetailCardItem : MonoBehaviour
{
    Transform lightBg;
    RectTransform lightBgRect;
    Image image;
    Text txt; //信息
    Text idTxt;
    Transform btns;
    Button useBtn;
    Button infoBtn;
    /// <summary>
    /// Background height wanted for the current button layout; SetBtns computes it and Update
    /// applies it.
    /// </summary>
    float targetY;

    CardInfo _info;

    public Action UseHandler;
    public Action InfoHandler;

    void Update()
    {
        // Assigns only when the height differs, keeping the current width and setting the height
        // to targetY in one step.
        if (lightBgRect.rect.height != targetY)
        {
            lightBgRect.sizeDelta = new Vector2(lightBgRect.rect.width, targetY);
        }
    }
    void Awake()
    {
        lightBg = transform.FindChild("bg");
        lightBgRect = lightBg.gameObject.GetComponent<RectTransform>();
        image = transform.Find("CardImg").GetComponent<Image>();
        txt = transform.Find("Image/Text").GetComponent<Text>();
        idTxt = transform.Find("id_txt").GetComponent<Text>();
        useBtn = transform.FindChild("Btns/UseBtn").GetComponent<Button>();
        infoBtn = transform.FindChild("Btns/InfoBtn").GetComponent<Button>();
        useBtn.onClick.AddListener(UseAction);
        infoBtn.onClick.AddListener(InfoAction);
        btns = transform.FindChild("Btns");
    }

    CardPackageStatus _status;
    public CardPackageStatus CardStatus
    {
        get { return _status; }
        set
        {
            _status = value;
            // Writes through to the CardInfo object held in _info, so the new status is seen by
            // anything else holding that object; _info must already be set.
            _info.status = _status;
            SetBtns();
        }
    }

    public bool showBtns
    {
        set
        {
            lightBg.gameObject.SetActive(value);
            btns.gameObject.SetActive(value);
        }
    }

    void SetBtns()
    {
        RectTransform rect = btns.GetComponent<RectTransform>();
        if (_status == CardPackageStatus.IN_PACKAGE)// 如果未穿戴
        {
            infoBtn.gameObject.SetActive(true);
            useBtn.gameObject.SetActive(true);
            // The background reaches 100 units past the lowest visible button. With the button row
            // at y = -50 and Use at -120, targetY is -(-50 - 120) + 100 = 270.
            targetY = -(rect.rect.position.y + useBtn.transform.localPosition.y) + 100;
        }
        else if (_status == CardPackageStatus.IN_GROUP)// 如果已经穿戴
        {

            // Only Use is hidden here; the Info button keeps whatever active state it already had.
            useBtn.gameObject.SetActive(false);
            targetY = -(rect.rect.position.y + infoBtn.transform.localPosition.y) + 100;
        }

    }

    void UseAction()
    {
        if (UseHandler != null)
        {
            UseHandler();
        }
    }

    void InfoAction()
    {
        if (InfoHandler != null)
        {
            InfoHandler();
        }
    }

    public CardInfo Info
    {
        get { return _info; }
        set
        {
            _info = value;
            Init(_info);
        }
    }

    void Init(CardInfo info)
    {
        // The sprite path is built from resID; if no sprite loads there, the Image gets null.
        Sprite sprite = Resources.Load("Cards/" + info.resID, typeof(Sprite)) as Sprite;
        image.sprite = sprite;
        txt.text = info.Cost.ToString();
        idTxt.text = info.Name.ToString();
    }

}
