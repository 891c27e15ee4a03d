/*
 * Holds the player's side of a battle. Init creates the card and water controllers, queues three
 * battle UIs for loading and listens for tower deaths; COMPLETE is dispatched when loading ends,
 * after which Show displays the UIs. A tower death spawns an effect at the tower that flies to the
 * opposing side's score display. Dispose removes listeners, disposes UIs and controllers, and
 * cancels any pending fly timer.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class BattlePlayerModel : EventDispatcher
{
    CardController _cardCon;
    WaterController _waterCon;

    List<SceneLoadingModel> loadList;

    BattleTimeUI timeUI;

    Transform uiRoot;
    BattleScoreUI teamScore;
    SceneEffect effect;
    int deadTeamID;

    public BattlePlayerModel()
    {
    }

    public void Init()
    {
        _cardCon = new CardController();
        _waterCon = new WaterController();
        uiRoot = BattleCommonManager.UIRoot;

        UIUtil.SetSize(uiRoot, UIUtil.WIDTH, UIUtil.HEIGHT);

        loadList = new List<SceneLoadingModel>();
        SceneLoadingModel loadModel = new SceneLoadingModel(AssetPathUtil.GetBattleUI("BattleMainUI"), new BattleCardUI());
        loadList.Add(loadModel);

        //时间
        timeUI = new BattleTimeUI();
        loadModel = new SceneLoadingModel(AssetPathUtil.GetBattleUI("BattleTimeUI"), timeUI);
        loadList.Add(loadModel);
        //双方塔状态
        teamScore = new BattleScoreUI();
        loadModel = new SceneLoadingModel(AssetPathUtil.GetBattleUI("UITeamScore"), teamScore);
        loadList.Add(loadModel);

        // COMPLETE is sent from OnLoadComplete, so callers wait for it before calling Show.
        SceneLoadingManager.StartLoad(loadList, OnLoadComplete, true);

        AddEvents();
    }

    void OnLoadComplete()
    {
        DispatchEvent(new BaseEvent(BaseEvent.COMPLETE));
    }

    public void Show()
    {
        foreach (SceneLoadingModel v in loadList)
            v.UI.Show();
    }

    public void Update()
    {
        timeUI.Update();
    }

    public CardController CardCon
    {
        get
        {
            return _cardCon;
        }
    }

    public WaterController WaterCon
    {
        get
        {
            return _waterCon;
        }
    }

    public void UseCard(uint x, uint y)
    {
        // SelectCard must be set, since its ID is read without a null check.
        BattleCmdReq.AddNpc(x, y, _cardCon.SelectCard.ID);
    }

    public bool UseCardOffline(CardInfo info)
    {
        // Water is checked first, then the card is rotated and its cost subtracted: 5 water and a
        // cost of 3 leaves 2.
        if (_waterCon.Water >= info.Cost)
        {
            _cardCon.UseCardOffline(info);
            _waterCon.UseWater((int)info.Cost);
            return true;
        }
        return false;
    }

    public void Dispose()
    {
        RemoveAllEventListender();
        RemoveEvents();
        foreach (SceneLoadingModel v in loadList)
        {
            if (v.UI != null)
            {
                v.UI.Dispose();
            }
        }
        teamScore.Dispose();
        _waterCon.Dispose();
        _cardCon.Dispose();
        // Cancels a pending FlyEffect so it cannot run after the model is torn down.
        SetTimeout.Clear(FlyEffect);
    }

    void AddEvents()
    {
        GlobalEventDispatcher.AddEventListener(TowerEvent.TOWER_DEAD, OnTowerDead);
    }

    void RemoveEvents()
    {
        GlobalEventDispatcher.RemoveEventListener(TowerEvent.TOWER_DEAD, OnTowerDead);
    }

    void OnTowerDead(BaseEvent e)
    {
        // Only one tower effect is kept; a previous one is disposed before the new one replaces
        // it.
        if (effect != null)
        {
            effect.Dispose();
        }

        TowerEvent te = e as TowerEvent;
        deadTeamID = te.teamID;
        effect = new UIEffect();
        effect.SetModelUrl(AssetPathUtil.GetCommonEffectPath(10004));
        effect.SetParent(uiRoot.transform);

        Vector3 towerPos = te.tower.Container.transform.position;
        // The effect sits at the tower's x and y with z forced to 0.
        effect.Container.transform.position = new Vector3(towerPos.x, towerPos.y, 0);

        SetTimeout.Start(FlyEffect, 0.5f, true);
    }

    void FlyEffect()
    {
        EnumTeamLocale loc;
        // The effect flies to the score display of the side opposite the dead tower's team: an
        // up-team death targets DOWN.
        if (TeamModel.Instance.IsUpTeam(deadTeamID))
        {
            loc = EnumTeamLocale.DOWN;
        }
        else
        {
            loc = EnumTeamLocale.UP;
        }

        RectTransform rect = teamScore.GetScoreUI(loc);
        Vector3 scorePos = Camera.main.ScreenToWorldPoint(rect.position);

        SceneEffect flying = effect;
        // The effect moves to the score position over one second; flying remembers which effect
        // this tween belongs to.
        effect.Container.transform.DOMove(scorePos, 1).OnComplete(() =>
        {
            // A later tower death has already disposed this effect and put its own in the field.
            if (effect == flying)
            {
                effect.Dispose();
                effect = null;
            }
        });
    }
}
