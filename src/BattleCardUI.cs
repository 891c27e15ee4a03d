/*
 * Battle-screen card bar: lays out four playable cards plus a smaller preview of the next card,
 * and keeps them in step with the CardController. Pressing a card lifts it and tells the
 * controller which card is selected; the controller's INIT_CARDS, USE_CARD and LIST_CHANGED events
 * rebuild the bar, refill a used slot, or refresh the preview. The controller's CardList is read
 * by index: entries 0–3 fill the hand slots and entry 4 is the next card. It also hosts the water
 * bar and microphone button found among its children.
 */
using System;
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.UI;

// 战斗场景上的卡牌Item
public class BattleCardUI:IBattleUI
{
	/// <summary>
	/// 卡与卡之间的间隔
	/// </summary>
	private const int CARDS_GAP = 10;

	/// <summary>
	/// Parent for the bar, read once from BattleCommonManager at construction.
	/// </summary>
	private Transform UIRoot;
	private Transform mainUI;


	private List<BattleCardItem> cardList;
	private BattleCardItem nextCard;
	WaterUI _waterUI;
	/// <summary>
	/// 选中卡牌的索引值
	/// </summary>
	private int selectCardIndex = 0;

	/// <summary>
	/// 卡牌控制器
	/// </summary>
	private CardController _cardCon;

	private WaterController _waterCon;

	private MicPhoneUI micPhoneUI;

    bool b = true;
	public BattleCardUI()
	{
		UIRoot = BattleCommonManager.UIRoot;
		cardList = new List<BattleCardItem> ();
	}

	/// <summary>
	/// Places the bar horizontally centred and 260 units down, so Show can slide it up. Controllers
	/// must be assigned before AddEvents subscribes to them. In single mode the cards are built at
	/// once; otherwise the bar stays empty until the controller dispatches INIT_CARDS.
	/// </summary>
	public void Init(GameObject obj,object data = null)
	{
		mainUI = obj.transform;
		obj.transform.SetParent(UIRoot,false);
		float width = mainUI.GetComponent<RectTransform> ().rect.width;
		mainUI.transform.localPosition = new Vector3 ((UIUtil.WIDTH-width)/2, -260, mainUI.transform.localPosition.z);

		
		_cardCon = Global.ActorModel.CardCon;
		_waterCon = Global.ActorModel.WaterCon;

		GameObject waterUI = mainUI.FindChild("BattleWaterUI").gameObject;
		waterUI.transform.SetParent(mainUI,false);
		_waterUI = waterUI.AddComponent<WaterUI>();
		GameObject micphoneUI = mainUI.FindChild ("MicPhoneUI").gameObject;
		micphoneUI.transform.SetParent (mainUI,false);
		micPhoneUI = micphoneUI.AddComponent<MicPhoneUI> ();

		AddEvents ();

		if (Global.IsSingleMode)
		{
			InitCards();
		}

		_waterUI.Init(_waterCon);
	}

	public void Show()
	{
		//从底部弹出卡牌
		mainUI.transform.DOMoveY(0f, 1f);
		micPhoneUI.Show ();
	}

	public Transform transform
	{
		get{return mainUI.transform;}
	}


	/// <summary>
	/// Listeners are removed before _cardCon is cleared, because RemoveEvents needs the controller
	/// reference.
	/// </summary>
	public void Dispose()
	{
		RemoveEvents ();

		_cardCon = null;
		_waterCon = null;
		if (micPhoneUI) {
			micPhoneUI.Dispose ();
		}

	}

	/// <summary>
	/// 初始化卡牌
	/// </summary>
	void InitCards()
	{
		//先清除所有卡牌
		if (cardList != null) {
			foreach(BattleCardItem item in cardList)GameObject.Destroy(item.gameObject);
			cardList.Clear ();
			if (nextCard != null) GameObject.Destroy(nextCard.gameObject);
		}


		for (int i = 0; i < 4; i++)
		{
			//新建一张卡
			BattleCardItem cardItem = BattleCardsFactory.Create();

			cardItem.transform.SetParent(mainUI,false);

			float widthCalc = mainUI.GetComponent<RectTransform>().rect.width;
			float cardWidth = cardItem.transform.GetComponent<RectTransform>().rect.width;
			float cardHeight = cardItem.transform.GetComponent<RectTransform>().rect.height;
			float w1 = 156f;
			float h1 = 110f;
			// Slot i sits at x = 156 + width/2 + (width + CARDS_GAP)·i and y = 68 + height/2; for
			// 100-wide cards the centres fall at x = 206, 316, 426 and 536.
			cardItem.transform.localPosition = new Vector3(w1 + cardWidth * 0.5f + (cardWidth + CARDS_GAP) * i, 68f + cardHeight * 0.5f, cardItem.transform.localPosition.z);

			// The hand maps one-to-one onto CardList[0..3], so CardList needs at least five
			// entries, counting the preview at index 4.
			CardInfo info = _cardCon.CardList[i];
			cardItem.Info = info;
			cardItem.isRefWater = true;
			EventTriggerListener.Get(cardItem.gameObject).onDown = OnCardPressDown;
			EventTriggerListener.Get(cardItem.gameObject).onUp=OnCardPressUp;
			cardList.Add(cardItem);

		}
		
		//新建一张备用卡
		nextCard = BattleCardsFactory.Create();
		UIUtil.SetScale (nextCard.transform, new Vector3 (0.7f, 0.7f, 1f));
		nextCard.transform.SetParent(mainUI,false);
		RectTransform nextRect = nextCard.GetComponent<RectTransform>();
		nextRect.transform.localPosition = new Vector3(66, 75, 1);
		nextCard.Info = _cardCon.CardList[4];
	}

	/// <summary>
	/// Only one card is raised at a time: all cards drop back first, then the pressed one is set 15
	/// units above its OY. SELECT_CARD is dispatched before PRESS_DOWN_CARD, after SelectCard is
	/// already set.
	/// </summary>
	void OnCardPressDown(GameObject obj)
	{
		//将其他牌放下
		foreach(BattleCardItem item in cardList)item.ResetPos();
		//将对应牌上提
		BattleCardItem card = obj.GetComponent<BattleCardItem>();
		obj.transform.localPosition = new Vector3(obj.transform.localPosition.x,card.OY + 15,obj.transform.localPosition.z);

		//记录选中卡牌的索引
		selectCardIndex = cardList.IndexOf(card);
		_cardCon.SelectCard = card.Info;
		_cardCon.DispatchEvent(new BattleCardEvent(BattleCardEvent.SELECT_CARD,card.Info,null));
		_cardCon.DispatchEvent(new BattleCardEvent(BattleCardEvent.PRESS_DOWN_CARD,card.Info,null));
	}

	void OnCardPressUp(GameObject obj)
	{
		// The release event carries no card info; listeners have to rely on the selection made at
		// press time.
		_cardCon.DispatchEvent(new BattleCardEvent(BattleCardEvent.PRESS_UP_CARD,null,null));
	}

	private void AddEvents()
	{

		_cardCon.AddEventListener (BattleCardEvent.INIT_CARDS,onInitCard);
		_cardCon.AddEventListener (BattleCardEvent.USE_CARD,onUseCard);
		_cardCon.AddEventListener (BattleCardEvent.LIST_CHANGED,onListChanged);
	}

	private void RemoveEvents()
	{

		_cardCon.RemoveEventListener (BattleCardEvent.INIT_CARDS,onInitCard);
		_cardCon.RemoveEventListener (BattleCardEvent.USE_CARD,onUseCard);
		_cardCon.RemoveEventListener (BattleCardEvent.LIST_CHANGED,onListChanged);
	}

	private void onInitCard(BaseEvent e)
	{
		InitCards ();
	}

	/// <summary>
	/// Finds the slot whose Info matches the used card, hides it, and gives it whatever the
	/// controller holds at index 4 when the event arrives. The slot reappears only when FlyCard's
	/// animation ends. If no slot matches, nothing changes.
	/// </summary>
	private void onUseCard(BaseEvent e)
	{
		BattleCardEvent evt = e as BattleCardEvent;
		CardInfo info = evt.CardInfo;
		foreach (BattleCardItem item in cardList) {
			
			if (item.Info == info) {
				item.gameObject.SetActive (false);
				//先让牌落下
				item.ResetPos ();

				item.Info = _cardCon.CardList [4];
				_cardCon.SelectCard = null;
				FlyCard (item);
				
				return;
			}
		}
	
	}

	private void onListChanged(BaseEvent e)
	{
		BattleCardItem currentCard = cardList [selectCardIndex];

		nextCard.Info = _cardCon.CardList[4];
	}

	/// <summary>
	/// Animates a clone of the preview card from the preview's spot into the emptied slot. Over 0.3
	/// seconds it moves to the slot's world position and scales to the slot's scale, then the clone
	/// is destroyed and the real slot is shown again, so the card seems to fly into place.
	/// </summary>
	private void FlyCard(BattleCardItem item)
	{
		//从即将展示的牌上复制一张
		GameObject copy = GameObject.Instantiate (nextCard.gameObject);
		copy.transform.SetParent (item.transform.parent, false);
		copy.name = "testobj";
		//父物体的scale可能被修改过，默认的scale并不对，因此这里强制设定为展示牌的scale
		UIUtil.SetScale (copy.transform, nextCard.transform.localScale);
		float duration = 0.3f;
		var moveTween = copy.transform.DOMove (item.transform.position, duration);
		copy.transform.DOScale(item.transform.localScale,duration);
		moveTween.OnComplete (() => 
		{
			GameObject.Destroy(copy);
			item.gameObject.SetActive(true);
		});
	}
}
