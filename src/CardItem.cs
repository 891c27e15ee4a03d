using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;


public class CardItem : MonoBehaviour
{

    Image image;
    Text txt;
    Text idTxt;
    Shake shakeComp = null;
    CardInfo _info = null;

	void Update () {
		
	}

    /// <summary>
    /// Caches the card's Image, Button and two child Texts by path, so the object needs those
    /// children; it also adds a Shake component for the shaking property.
    /// </summary>
    void Awake()
    {
        image = gameObject.GetComponent<Image>();

        Button btn = gameObject.GetComponent<Button>();

        txt = gameObject.transform.Find("Image/Text").GetComponent<Text>();

        idTxt = gameObject.transform.Find("id_txt").GetComponent<Text>();

        btn.onClick.AddListener(ClickCard);

        shakeComp = gameObject.AddComponent<Shake>();
    }

    void ClickCard()
    {
        // The card passes itself as the event's sender.
        CardLibraryManager.DispatchEvent(new CardLibraryEvent(CardLibraryEvent.CLICK_CARD, this, null));
    }

    /// <summary>
    /// Setting this only works after Awake has added the Shake component.
    /// </summary>
    public bool shaking
    {
        set
        {
            if (value)
            {
                shakeComp.StartShake();
            }
            else
            {
                shakeComp.StopShake();
            }
        }
    }

    public CardInfo Info
    {
        set
        {
            // Setting Info immediately reloads the sprite and cost text.
            _info = value;
            Init(_info);
        }

        get
        {
            return _info;
        }
    }

    void Init(CardInfo info)
    {
        // Looks up "Cards/<resID>" under Resources; if nothing loads, the sprite becomes null.
        Sprite sp = Resources.Load("Cards/" + info.resID, typeof(Sprite)) as Sprite;

        image.sprite = sp;

        txt.text = info.Cost.ToString();
    }

}
