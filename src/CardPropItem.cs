/*
 * One property row in the card info panel: shows a property's name and value, tints its
 * background, and loads an icon named by the property id. Info and index must be set before Start
 * runs, as the panel does right after creating it.
 */
using UnityEngine;
using UnityEngine.UI;

// 卡牌属性条目
public class CardPropItem : MonoBehaviour
{
	private NpcShowInfo _Info;
	private int _index;
	//背景
	Image bg;
	Image Icon;
	Text Txt;
		
	public CardPropItem()
	{
		
	}
			
	void Awake()
	{
		 this.bg = GetComponent<Image>();
           this.Icon = transform.FindChild("Icon").GetComponent<Image>();
         this.Txt = transform.FindChild("Text").GetComponent<Text>();
	}
	
	public int index
	{
		set{_index = value;}
	}
	
	void Start()
	{
		Txt.text = _Info.name + "\n" + _Info.value;
        // Rows are tinted in pairs: index/2 is cut to a whole number, so indexes 0–1 give 0
        // (orange), 2–3 give 1 (cream), 4–5 give 2 and are orange again.
        if ((uint)((float)_index/2) % 2 == 0)
        {
            bg.color = new Color(235.0f / 255, 183.0f / 255, 101.0f / 255, 1);
        }
        else
        {
            bg.color = new Color(255.0f / 255, 250.0f / 255, 206.0f / 255, 1);
        }
				
		// A missing icon resource makes the load return null, which leaves the Image without a
		// sprite.
		Sprite icon = Resources.Load("Icons/CardInfo/" + _Info.id, typeof(Sprite)) as Sprite;
		Icon.sprite = icon;
	}
	
	public NpcShowInfo Info{set{_Info = value;}}
}
