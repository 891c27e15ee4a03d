/*
 * A card-slot component. Setting Info loads the card sprite, falling back to a default, shows the
 * cost, and records the slot's rest y. Update runs only while isRefWater is set: it fills the
 * cooldown overlay from water progress, greys the card when its cost exceeds the current water,
 * and shakes the card while water is exactly 10.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 战斗中牌组掉落
/// </summary>
public class BattleCardItem : MonoBehaviour
{
    private float _OY;

    private Image image;
    private Image CDImage;
    private Text txt;
    private Text idTxt;

    private CardInfo _info;

    private Material mat;

    private Shake shakeComp;

    private int oldWater;

    private bool _isRefWater;

    public BattleCardItem()
    { }

    void Update()
    {
        if (!_isRefWater)
            return;

        // Water progress divided by cost/10. With cost 4 and Percent 0.2, percent is 0.5 and the
        // overlay shows half filled; the float cast keeps cost/10 from becoming 0.
        float percent = Global.ActorModel.WaterCon.Percent / ((float)Info.Cost / 10);
        CDImage.fillAmount = 1 - percent;

        int value = Global.ActorModel.WaterCon.Water;
        // The material is swapped only when the water value changes. oldWater starts at 0, so
        // nothing is swapped until water first differs from 0.
        if (value != oldWater)
        {
            oldWater = value;
            if (Info.Cost > value)
            {
                image.material = mat;
            }
            else
            {
                image.material = null;
            }
        }

        if (value == 10)
        {
            if (!shakeComp.IsShaking)
                shakeComp.StartShake();
        }
        else
        {
            if (shakeComp.IsShaking)
                shakeComp.StopShake();
        }
    }

    void Awake()
    {
        image = this.GetComponent<Image>();

        Button btn = this.GetComponent<Button>();
        btn.enabled = false;

        txt = this.gameObject.transform.Find("Text").GetComponent<Text>();
        idTxt = this.gameObject.transform.Find("id_txt").GetComponent<Text>();

        CDImage = this.transform.FindChild("CDImage").GetComponent<Image>();

        mat = Resources.Load<Material>("Material/ImageGray");

        // The cooldown overlay is visible only while water refresh is on; isRefWater keeps this in
        // sync later.
        CDImage.enabled = _isRefWater;

        this.shakeComp = this.gameObject.AddComponent<Shake>();
    }

    public bool isRefWater
    {
        set
        {
           _isRefWater = value;

            CDImage.enabled = value;
        }
    }

    public float OY
    {
        get { return _OY; }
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

    private void Init(CardInfo info)
    {
        // Records the current y as the rest position that ResetPos restores.
        _OY = this.transform.localPosition.y;
        Sprite sprite = Resources.Load("Cards/" + info.resID, typeof(Sprite)) as Sprite;
        if (null == sprite)
        {
            // Cards whose sprite is missing show resource 2001 instead.
            sprite = Resources.Load("Cards/2001", typeof(Sprite)) as Sprite;
        }
        image.sprite = sprite;

        txt.text = info.Cost.ToString();
        CDImage.sprite = sprite;
    }

    public void ResetPos()
    {
        this.transform.localPosition = new Vector3(this.transform.localPosition.x, OY, this.transform.localPosition.z);
    }
}
