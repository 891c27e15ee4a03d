/// <summary>
/// Card library events sent through CardLibraryManager; card is the clicked tile.
/// </summary>
public class CardLibraryEvent : BaseEvent
{
    public const string CLICK_CARD = "clickCard";
    public const string USE_CARD_FROM_INFO_PANEL = "useCardFromInfoPanel";

    public CardItem card;

    public CardLibraryEvent(string type, CardItem card = null, object eventObj = null) : base(type, eventObj)
    {
        this.card = card;
    }
}
