using UnityEngine;

public class Test : MonoBehaviour {

	// Use this for initialization
	void Start () {
        CardItem cardItem = BattleCardsFactory.CreateLibraryCard ();
        cardItem.transform.SetParent (this.transform,false);
        CardInfo cardInfo = new CardInfo();
        // Builds one library card with fixed values to check how a card renders.
        cardInfo.ID = 100101;
        cardInfo.resID = 2001;
        cardInfo.Cost = 1;
        cardItem.Info = cardInfo;
    }

    private void Click (GameObject obj) {
        Debug.Log (1111);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
