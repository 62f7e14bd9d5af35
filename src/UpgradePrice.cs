/*
 * On the upgrade-price refresh notification, totals the feed cost of every card in
 * GeneralControler.selectCards from its topStar and level, and writes the total to the first
 * label.
 */
using UnityEngine;

public class UpgradePrice : MonoBehaviour {

	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter.AddObserver(this,NotificationConstant.UI_REFRESH_UPGRADE_PRICE);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void RefreshUpgradePrice(){
		//get prices
		if(GeneralControler.selectCards.Count == 0){
			// With no cards selected the price shows 0, and the second label shows a prompt
			// instead of the usual blank space.
			transform.GetChild(0).GetComponent<UILabel>().text = "0";
			transform.GetChild(1).GetComponent<UILabel>().text = "请选择材料";
			return ;
		}
		
		int currentTotlePrice = 0;
		for(int i = 0;i < GeneralControler.selectCards.Count;i++){
			currentTotlePrice += ServiceFactory.SharedFactory.GetGameDataService().GetCostOfFeedCard(GeneralControler.selectCards[i].topStar,GeneralControler.selectCards[i].level);
		}
		
		transform.GetChild(0).GetComponent<UILabel>().text = currentTotlePrice.ToString();
		transform.GetChild(1).GetComponent<UILabel>().text = " ";
	}
}
