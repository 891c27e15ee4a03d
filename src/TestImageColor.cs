using UnityEngine;
using UnityEngine.UI;

public class TestImageColor : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GameObject damageRange = Object.Instantiate (Resources.Load<GameObject> (AssetPathUtil.GetBattleUI ("UIDamageRange")));
        Image img = damageRange.GetComponent<Image> ();
        img.rectTransform.sizeDelta = new Vector2 (500, 500);
        // Color takes values from 0 to 1; a 255 here is clamped to full red when it is used.
        img.color = new Color (255, 0, 0);
        img.transform.SetParent (this.transform);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
