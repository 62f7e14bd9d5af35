/*
 * Holds the wiki list container and maps each owned card's characterId to a wiki name key, reading
 * its top star level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class PlayerWikiController : MonoBehaviour {
	private GameObject wikiListContioner;
	private string ZHANG_YU_KEY = "ZHANG_YU_KEY";
	private string NEMO_KEY = "NEMO_KEY";
	private string HE_TUN_KEY = "HE_TUN_KEY";
	private string SHA_YU_KEY = "SHA_YU_KEY";
	private string HAI_XING_KEY = "HAI_XING_KEY";
	// Use this for initialization
	void Start () {
		wikiListContioner = transform.GetChild(0).GetChild(0).GetChild(0).gameObject;
	}

	public void RefreshOwnerData(){
		IList<Card> ownerCardList = ServiceFactory.SharedFactory.GetCardService().GetAllCards();
		string wikiNameKey;
		int starLevel;
		for(int i = 0;i < ownerCardList.Count;i++){
			// Ids 0 to 3 map to their own keys; any other id, including a negative one, falls
			// through to HAI_XING_KEY.
			if(ownerCardList[i].characterId == 0)
				wikiNameKey = ZHANG_YU_KEY;
			else if(ownerCardList[i].characterId ==1)
				wikiNameKey = NEMO_KEY;
			else if(ownerCardList[i].characterId ==2)
				wikiNameKey = HE_TUN_KEY;
			else if(ownerCardList[i].characterId ==3)
				wikiNameKey = SHA_YU_KEY;
			else 
				wikiNameKey = HAI_XING_KEY;
			
			// Key and star level are reassigned for each card, so after the loop they hold the
			// last card's values.
			starLevel = ownerCardList[i].topStar;
		}
	}

	public void RefreshWikiPage(){

	}
}
