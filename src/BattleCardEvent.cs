/// <summary>
/// Card hand events sent by CardController and BattleCardUI; CardInfo is the card concerned.
/// </summary>
public class BattleCardEvent : BaseEvent
{
    public const string SELECT_CARD = "selectCard";
    public const string PRESS_DOWN_CARD = "pressDownCard";
    public const string PRESS_UP_CARD = "pressUpCard";
    public const string USE_CARD = "useCard";
    public const string INIT_CARDS = "initCards";
    public const string LIST_CHANGED = "listChanged";

    private CardInfo _cardInfo;

    public BattleCardEvent(string type, CardInfo cardInfo = null, object eventObj = null) : base(type, eventObj)
    {
        _cardInfo = cardInfo;
    }

    public CardInfo CardInfo
    {
        get { return _cardInfo; }
    }
}
