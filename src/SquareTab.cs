/*
 * Shows a tab's selected state by turning its LightImg child on or off. Awake starts every tab
 * unselected until a group is selected.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class SquareTab : MonoBehaviour
{
    Transform LightImg;

    UnityEngine.UI.Text txt;

    bool _selected;

    void Awake()
    {
        txt = transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>();
        LightImg = transform.FindChild("LightImg");
        Selected = false;
    }

    // Use this for initialization
    void Start()
    {

    }

    public bool Selected
    {
        get { return _selected; }
        set
        {
            _selected = value;
            LightImg.gameObject.SetActive(_selected);
        }
    }
}
