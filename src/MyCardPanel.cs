/*
 * Runs a deck editor with three card groups chosen by tabs: one area shows the selected group's
 * slots and a library area shows every other card. Start registers socket and library listeners
 * and requests the hero list. The reply fills CardLibraryManager and selects the server's current
 * group, and RefreshCards rebuilds both areas. A card click in normal mode opens the shared detail
 * card; pressing Use enters swap mode, and the next group card clicked is sent as a swap whose
 * successful reply refreshes everything. HandlerType and groupIndex are the state every handler
 * shares, and OnHide removes the listeners.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class MyCardPanel : AppModule
{
    const uint NORMAL = 0;      // 正常模式
    const uint CHANGE_CARD = 1; //交换模式

    Transform fightCardContainer; //战牌区
    Transform AllCardPanel;        // 包含战牌区和卡牌素材区的面板
    Transform AllCardContainer;   //卡牌素材区

    /// <summary>
    /// Group index from 0 to 2, matching the position of its tab in tabList.
    /// </summary>
    uint groupIndex; //战术区序号

    List<CardItem> allCardItemList; //卡牌素材区的卡牌的items
    List<CardItem> groupCardItemList; //战牌区的卡牌的items
    List<SquareTab> tabList;

    /// <summary>
    /// Holds NORMAL or CHANGE_CARD; decides what a card click, a label click and a background click
    /// do. Only UseCardHandler sets CHANGE_CARD and only RefreshCards clears it.
    /// </summary>
    uint HandlerType;
    Transform Content;
    RectTransform ContentRect;
    GameObject bottomObj;

    Transform labelGuang;
    Text perWaterTxt; //每战术组圣水开销

    /// <summary>
    /// 卡牌的细节
    /// </summary>
    DetailCardItem detailCard;

    void Awake()
    {
        Content = transform.FindChild("Mask/Content");
        ContentRect = Content.GetComponent<RectTransform>();
        fightCardContainer = Content.FindChild("FightCardContainer");
        AllCardPanel = Content.FindChild("CardLibraryContainer");
        AllCardContainer = AllCardPanel.FindChild("CardContainer");

        labelGuang = Content.FindChild("title_bg/labels/guang");
        perWaterTxt = Content.FindChild("title_bg2/Text").GetComponent<Text>();
        //content设置content fitter之后稍微过了几帧才能正确计算长度
        bottomObj = new GameObject();
        // This spacer is appended as Content's last child, so its local y tracks how far the
        // laid-out content extends; Update reads it.
        RectTransform rect = bottomObj.AddComponent<RectTransform>();
        rect.pivot = new Vector2(0.5f, 1);
        LayoutElement layout = bottomObj.AddComponent<LayoutElement>();
        layout.minHeight = 50;
        bottomObj.transform.SetParent(Content.transform, false);

        // One detail card is reused for every click: parenting it under Content shows it in the
        // panel, and SetParent(null) takes it out again.
        detailCard = BattleCardsFactory.CreateDetailCard();
        //传入卡牌信息，使用该情况贴卡
        detailCard.UseHandler = UseCardHandler;
        detailCard.InfoHandler = ShowCardInfoHandler;
        UIUtil.SetScale(detailCard.transform, new Vector3(1.1111112f, 1.112426f, 1));
        allCardItemList = new List<CardItem>();
        groupCardItemList = new List<CardItem>();
        tabList = new List<SquareTab>();
    }

    void Update()
    {
        // Resizes Content to a floor of UIUtil.HEIGHT - 178 or to 200 past the spacer, whichever
        // applies. With the spacer at y = -1200 and a floor of 958, the height becomes 1400.
        if (ContentRect.rect.height != -bottomObj.transform.localPosition.y)
        {
            Vector3 pos = bottomObj.transform.localPosition;
            if (-pos.y < UIUtil.HEIGHT - 178)
            {
                UIUtil.SetSize(Content, ContentRect.rect.width, UIUtil.HEIGHT - 178);
            }
            else
            {
                UIUtil.SetSize(Content, ContentRect.rect.width, -bottomObj.transform.localPosition.y + 200);
            }
        }
    }

    void Start()
    {
        HandlerType = NORMAL;
        for (int i = 0; i < 3; i++)
        {
            // The label index i becomes that tab's position in tabList, which ClickLabel later
            // uses as the group index.
            Transform label = Content.FindChild("title_bg/labels" + "/" + "Label_" + i);
            tabList.Add(label.gameObject.AddComponent<SquareTab>());
            EventTriggerListener.Get(label.gameObject).onClick = ClickLabel;
        }


        // Listeners are added before the request is sent on the last line of Start, so the reply
        // has a handler when it arrives.
        TeamSocketManager.AddCmdListener(usercmd.TeamCmd.HeroListMsg, OnCardList);


        //交换组换卡的功能
        TeamSocketManager.AddCmdListener(usercmd.TeamCmd.RetHeroGroup, OnChangeCard);
        TeamSocketManager.AddCmdListener(usercmd.TeamCmd.RetChangeGroup, OnChangeGroup);

        CardLibraryManager.AddEventListener(CardLibraryEvent.CLICK_CARD, OnClickCard);
        CardLibraryManager.AddEventListener(CardLibraryEvent.USE_CARD_FROM_INFO_PANEL, OnUseCardFromInfoPanel);

        //点击content其他地方，回到交换卡牌

        // 关闭按钮
        GameObject closeButton = transform.FindChild("CloseBtn").gameObject;
        EventTriggerListener.Get(closeButton).onClick = CloseHandler;
        // 其他地方
        Button bigBg = Content.GetComponent<Button>();
        bigBg.onClick.AddListener(ClickContent);

        TeamSocketManager.Send(usercmd.TeamCmd.ReqCarryHeroList);
    }

    void CloseHandler(GameObject obj)
    {
        OnClose();
    }

    void OnUseCardFromInfoPanel(BaseEvent e)
    {
        UseCardHandler();
    }

    protected override void OnShow()
    {
        base.OnShow();
    }

    protected override void OnHide()
    {
        base.OnHide();
        TeamSocketManager.RemoveCmdListener(usercmd.TeamCmd.HeroListMsg, OnCardList);
        TeamSocketManager.RemoveCmdListener(usercmd.TeamCmd.RetHeroGroup, OnChangeCard);
        TeamSocketManager.RemoveCmdListener(usercmd.TeamCmd.RetChangeGroup, OnChangeGroup);
        CardLibraryManager.RemoveEventListener(CardLibraryEvent.CLICK_CARD, OnClickCard);
        CardLibraryManager.RemoveEventListener(CardLibraryEvent.USE_CARD_FROM_INFO_PANEL, OnUseCardFromInfoPanel);
    }

    void ClickContent()
    {
        Debug.Log("ClickContent");
        // A background click during swap mode cancels the swap by rebuilding the normal view;
        // otherwise it only takes the detail card away.
        if (HandlerType == CHANGE_CARD)
        {
            RefreshCards();
        }
        else
        {
            detailCard.transform.SetParent(null, false);
        }
    }

    void ClickLabel(GameObject obj)
    {
        // Tabs are locked while a swap is pending, so the group cannot change underneath it.
        if (HandlerType == CHANGE_CARD)
        {
            return;
        }
        SquareTab tab = obj.GetComponent<SquareTab>();
        groupIndex = (uint)tabList.IndexOf(tab);
        // The tab is not highlighted here; it changes only when the server's RetChangeGroup reply
        // reaches OnChangeGroup.
        ReqChangeGroup(groupIndex);
    }

    void ReqChangeGroup(uint group)
    {
        if (Global.IsDebug) Debug.Log("请求切换标签:" + group);
        usercmd.StReqChangeGroupIndex cmd = new usercmd.StReqChangeGroupIndex();
        cmd.Group = group;
        TeamSocketManager.Send(usercmd.TeamCmd.ReqChangeGroup, cmd);
    }

    private void OnChangeGroup(BaseEvent e)
    {
        SocketEvent socketE = e as SocketEvent;
        usercmd.StAckChangeGroupIndex cmd = socketE.GetData<usercmd.StAckChangeGroupIndex>();
        SelectGroup(cmd.Group);
    }

    private void SelectGroup(uint group)
    {
        if (Global.IsDebug) Debug.Log("切换标签:" + group);
        foreach (SquareTab tab in tabList)
        {
            tab.Selected = false;
        }
        groupIndex = group;
        // group must be 0 to 2, or indexing tabList throws.
        SquareTab currentTab = tabList[(int)group];
        currentTab.Selected = true;
        // Moves the highlight sideways under the selected tab, keeping its own y and z.
        labelGuang.position = new Vector3(currentTab.transform.position.x, labelGuang.position.y, labelGuang.position.z);

        RefreshCards();
    }

    private void OnChangeCard(BaseEvent e)
    {
        SocketEvent socketE = e as SocketEvent;
        usercmd.StAckAddHeroToGroup cmd = socketE.GetData<usercmd.StAckAddHeroToGroup>();
        // Ret 0 is success: the local copy of the groups is updated, and RefreshCards also ends
        // swap mode. On any other value the panel stays in swap mode.
        if (cmd.Ret == 0)
        {
            CardLibraryManager.ChangeCardInGroup(cmd.TypeID, cmd.Grid, cmd.Group);
            RefreshCards();
        }
        else
        {
            if (Global.IsDebug) Debug.Log("交换卡牌失败…………" + cmd.Ret);
        }
    }

    void OnClickCard(BaseEvent evt)
    {
        CardLibraryEvent e = evt as CardLibraryEvent;
        CardItem item = e.card;
        if (HandlerType == NORMAL)
        {
            CardPackageStatus status = CardLibraryManager.GetCardPackageStatus(item.Info.ID, (int)groupIndex);
            // Places the detail card over the clicked card. Info is assigned before CardStatus
            // because the CardStatus setter writes into the info.
            detailCard.transform.SetParent(Content, false);
            detailCard.transform.position = item.transform.position;
            detailCard.showBtns = true;
            detailCard.Info = item.Info;
            detailCard.CardStatus = status;
        }
        else // 交换卡牌模式
        {
            usercmd.StReqAddHeroToGroup cmd = new usercmd.StReqAddHeroToGroup();
            cmd.Group = groupIndex;
            // The clicked deck card is dropped for the one shown in the detail panel when Use was pressed.
            cmd.SrcTypeID = item.Info.ID; //舍弃的卡
            // detailCard.Info still holds the card that was shown when Use was pressed.
            cmd.DstTypeID = detailCard.Info.ID; //被添加的卡;
            TeamSocketManager.Send(usercmd.TeamCmd.ReqAddHeroToGroup, cmd);
            if (Global.IsDebug) Debug.Log("交换卡牌：" + groupIndex + " " + cmd.SrcTypeID + " " + cmd.DstTypeID);
        }
    }


    //使用该卡，准备交换
    void UseCardHandler()
    {
        // Moves the detail card to 100 units below the library panel's y, hides its buttons and
        // switches to swap mode. Both the detail card's Use button and the info panel's use event
        // come here.
        Vector3 targetPosition = new Vector3(0,
             AllCardPanel.localPosition.y - 100,// y, 100 好像是描述高度
             detailCard.transform.localPosition.z);
        // 伸缩效果，效果不好
        detailCard.transform.DOLocalMove(targetPosition, 0.3f);
        detailCard.showBtns = false;

        HandlerType = CHANGE_CARD;
        //抖动要换的卡牌
        ShakeGroupCards(true);
        HideAllCards();
    }

    void ShakeGroupCards(bool b)
    {
        foreach (CardItem item in groupCardItemList)
        {
            item.shaking = b;
        }
    }

    void ShowCardInfoHandler()
    {
        ModuleManager.Show(ModuleEnum.CARD_INFO_PANEL, detailCard.Info);
    }

    void HideAllCards()
    {
        AllCardPanel.gameObject.SetActive(false);
    }

    void RefreshCards()
    {
        // Ends any swap, hides the detail card and shows the library again before both areas are
        // rebuilt for groupIndex and the shaking stops.
        HandlerType = NORMAL;
        detailCard.transform.SetParent(null, false);
        AllCardPanel.gameObject.SetActive(true);
        CreateCurrentGroupCard();
        CreateAllCards();
        ShakeGroupCards(false);
    }

    /// <summary>
    /// Existing items are reused by position, so the group list must not be longer than
    /// groupCardItemList. An empty slot leaves its item as it is.
    /// </summary>
    void RefreshGroupCards()
    {
        List<uint> grpIds = CardLibraryManager.GetGroupCards(groupIndex);
        for (int i = 0; i < grpIds.Count; i++)
        {
            CardInfo info = CardLibraryManager.GetCardInfo(grpIds[i]);
            if (info == null) continue;
            // Records each card's slot within the group.
            info.index = (uint)i;
            groupCardItemList[i].Info = info;
        }
    }

    void RefreshAllCards()
    {
        // Items are reused by position; a longer library gets new items and a shorter one drops
        // the extra items.
        List<uint> cards = CardLibraryManager.GetAllListExceptGroup(groupIndex);
        for (int i = 0; i < cards.Count; i++)
        {
            CardInfo info = CardLibraryManager.GetCardInfo(cards[i]);
            if (i == allCardItemList.Count)
            {
                CardItem added = BattleCardsFactory.CreateLibraryCard();
                added.transform.SetParent(AllCardContainer, false);
                allCardItemList.Add(added);
            }
            allCardItemList[i].Info = info;
        }
        // Example: with 5 items and 3 cards, index 3 is destroyed and removed twice, leaving 3
        // items.
        while (allCardItemList.Count > cards.Count)
        {
            Destroy(allCardItemList[cards.Count].gameObject);
            allCardItemList.RemoveAt(cards.Count);
        }
    }

    void OnCardList(BaseEvent evt)
    {
        SocketEvent e = evt as SocketEvent;
        usercmd.StAckCarryHeroList cmd = e.GetData<usercmd.StAckCarryHeroList>();
        // The server decides which group is current; SelectGroup at the end of this method applies
        // it.
        groupIndex = cmd.GroupIndex;
        List<CardInfo> infoList = new List<CardInfo>();
        foreach (usercmd.HeroInfo heroInfo in cmd.HeroList)
        {
            // Cost, card art and type come from the NPC config for each hero type; only ID, level
            // and count come from the message.
            NPCDef def = ConfigManager.NpcConfig.GetNpcDef(heroInfo.TypeID);
            CardInfo info = new CardInfo();
            info.ID = heroInfo.TypeID;
            info.level = heroInfo.Level;
            info.num = heroInfo.Num;
            info.resID = def.cardID;
            info.Cost = def.cost;
            info.type = def.type;

            infoList.Add(info);
        }

        CardLibraryManager.SetAllCards(infoList);
        // Group1 to Group3 fill group indexes 0 to 2.
        InitGroupInfo(0, cmd.Group1);
        InitGroupInfo(1, cmd.Group2);
        InitGroupInfo(2, cmd.Group3);
        SelectGroup(groupIndex);
    }

    void InitGroupInfo(uint index, List<usercmd.HeroPosInfo> cmdList)
    {
        // Each group has eight slots starting at 0; slots the message does not mention stay 0.
        List<uint> list = new List<uint>(8) { 0, 0, 0, 0, 0, 0, 0, 0 };
        foreach (usercmd.HeroPosInfo grid in cmdList)
        {
            // Grid is 1-based: Grid 3 with TypeID 105 sets list[2] = 105. A Grid outside 1 to 8
            // throws.
            list[(int)grid.Grid - 1] = grid.TypeID;
        }
        CardLibraryManager.SetGroupCards(index, list);
    }



    //战牌
    void CreateCurrentGroupCard()
    {

        // The first call creates one item per slot, leaving an item without Info when its card is
        // not found. Later calls reuse the items through RefreshGroupCards.
        if (groupCardItemList.Count == 0)
        {
            List<uint> grpCards = CardLibraryManager.GetGroupCards(groupIndex);
            for (int i = 0; i < grpCards.Count; i++)
            {
                CardItem item = BattleCardsFactory.CreateLibraryCard();
                CardInfo info = CardLibraryManager.GetCardInfo(grpCards[i]);
                if (info != null)
                {
                    info.index = (uint)i; // 这里的目的是为了实现替换，替换成功之后可以知道原先的位置
                    item.Info = info;
                }
                item.transform.SetParent(fightCardContainer, false);
                groupCardItemList.Add(item);
            }
        }
        else
        {
            RefreshGroupCards();
        }

        // Shows the group's average cost as returned by CardLibraryManager.
        perWaterTxt.text = "平均花费圣水：" + CardLibraryManager.GetGroupCardsPerWater(groupIndex);
    }

    /**卡牌素材区**/
    void CreateAllCards()
    {
        // The first call builds the library items; later calls reuse, add or remove items through
        // RefreshAllCards.
        if (allCardItemList.Count == 0)
        {
            List<uint> cards = CardLibraryManager.GetAllListExceptGroup(groupIndex);
            for (int i = 0; i < cards.Count; i++)
            {
                CardItem item = BattleCardsFactory.CreateLibraryCard();
                CardInfo info = CardLibraryManager.GetCardInfo(cards[i]);
                if (info != null)
                {
                    item.Info = info;
                }
                item.transform.SetParent(AllCardContainer, false);
                allCardItemList.Add(item);
            }
        }
        else
        {
            RefreshAllCards();
        }
    }
}
