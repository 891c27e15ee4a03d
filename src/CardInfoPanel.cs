/*
 * Modal panel describing one card: its item view, name, tips, and a list of property rows chosen
 * by the card-show config. Awake finds the children, wires close and use, and adds a dimming
 * backdrop. OnShow stores the CardInfo passed as data, and Start fills the view from it. The use
 * button dispatches USE_CARD_FROM_INFO_PANEL with no payload and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

// 卡牌属性面板
public class CardInfoPanel : AppModule
{
	private CardInfo _cardInfo;
	CardItem cardItem;
	Text nameTxt;
	Text TipsTxt;
	Transform PropContainer;
	Button UseBtn;
	
	public CardInfoPanel()
	{
        
	}

	void Awake()
	{
		Button closeBtn = transform.FindChild("CloseBtn").GetComponent<Button>();
		closeBtn.onClick.AddListener(OnClose);

        Transform cardContainer = transform.FindChild("Content/CardContainer");
        cardItem = cardContainer.FindChild("CardItem").GetComponent<CardItem>();
        TipsTxt = cardContainer.FindChild("DesContainer/Text").GetComponent<Text>();
		
		nameTxt = transform.FindChild("nameTxt").GetComponent<Text>();
		
		PropContainer = transform.FindChild("Content/PropContainer");
		
		UseBtn = transform.FindChild("Content/BtnContainer/UseBtn").GetComponent<Button>();

		UseBtn.onClick.AddListener (UseCardHandler);

		// Full-screen black backdrop at alpha 180/255 (about 0.71); sibling index 0 draws it
		// behind every other child.
		GameObject cardInfoBg = new GameObject ();
		Image CardInfobgImage = cardInfoBg.AddComponent<Image> ();
		CardInfobgImage.color = new Color (0f, 0f, 0f,180.0f / 255);
		UIUtil.SetSize (cardInfoBg.transform, UIUtil.WIDTH, UIUtil.HEIGHT);
		cardInfoBg.transform.SetParent (transform, false);
		cardInfoBg.transform.SetSiblingIndex (0); 
	}

	/// <summary>
	/// 使用此卡牌
	/// </summary>
	private void UseCardHandler ()
	{
		CardLibraryManager.DispatchEvent (new CardLibraryEvent (CardLibraryEvent.USE_CARD_FROM_INFO_PANEL, null, null));
		OnClose();
	}
	
	void Start()
	{
		// Relies on OnShow having set _cardInfo before Start; a null here throws at the first
		// access.
		cardItem.Info = _cardInfo;
		nameTxt.text = _cardInfo.Name;

		NPCDef npcDef = ConfigManager.NpcConfig.GetNpcDef(_cardInfo.ID);
		string show = ConfigManager.CardShowConfig.GetCardShowDef(_cardInfo.ID).show;
		// The show string is a comma-separated list of property ids, e.g. "3,7" makes two rows
		// with index 0 and 1. Convert.ToUInt32 throws on a non-numeric entry, and a missing id
		// throws in the propDict lookup.
		string[] showArray = show.Split(',');
		for(int i = 0; i < showArray.Length; i++)
		{
			uint id = Convert.ToUInt32(showArray[i]);
			NpcShowInfo proInfo = npcDef.propDict[id];
			Debug.Log(proInfo.name + ":" + proInfo.value);
			CardPropItem propItem = GetPropItem();
			propItem.Info = proInfo;
			propItem.index = i;
			propItem.transform.SetParent(PropContainer,false);
		}
		
		TipsTxt.text = npcDef.tips;

		if (_cardInfo.status == CardPackageStatus.IN_GROUP) { //已加组的牌不显示使用按钮
			UseBtn.gameObject.SetActive (false);		
		}
	}
	
	protected override void OnHide ()
	{
        base.OnHide();
	}
	
	void Update()
	{
	}
	
	protected override void OnShow ()
	{
		base.OnShow();
		_cardInfo = data as CardInfo;
	}
	
	/// <summary>
	/// Instantiates a fresh prefab and adds the component on each call; rows are never reused.
	/// </summary>
	private CardPropItem GetPropItem()
	{
		GameObject go = (GameObject)Instantiate(Resources.Load(AssetPathUtil.GetPanel("CardInfoPanel/CardPropItem")));
		return go.AddComponent<CardPropItem>();
	}
}
