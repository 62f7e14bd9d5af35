/*
 * Rebuilds the card collection as a fixed test set and points the card slider on this object at
 * it. It removes all cards, resets the card id counter and creates seven cards, one with first
 * argument 100 and six with 101. It then wires the slider's scroll view, center helper, big-model
 * parent and slot template from this object's children and fills the slot dictionary from the
 * cards.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Testmanager : MonoBehaviour {


	// Use this for initialization
	void Start () {
		ServiceFactory.SharedFactory.GetCardService().RemoveCards(ServiceFactory.SharedFactory.GetCardService().GetAllCards());
		ServiceFactory.SharedFactory.GetCardService().ResetCardID();
		ServiceFactory.SharedFactory.GetCardService().CreateTargetCard(100, 2, 2);
		ServiceFactory.SharedFactory.GetCardService().CreateTargetCard(101, 2, 2);
		ServiceFactory.SharedFactory.GetCardService().CreateTargetCard(101, 2, 2);
		ServiceFactory.SharedFactory.GetCardService().CreateTargetCard(101, 2, 2);
		ServiceFactory.SharedFactory.GetCardService().CreateTargetCard(101, 2, 2);
		ServiceFactory.SharedFactory.GetCardService().CreateTargetCard(101, 2, 2);
		ServiceFactory.SharedFactory.GetCardService().CreateTargetCard(101, 2, 2);
		UI3dDragSliderManager manager = gameObject.GetComponent<UI3dDragSliderManagerForCard>();
        manager.mScrollView = transform.GetChild(1).GetComponent<UIScrollView>();
        manager.centerchild = transform.GetChild(1).GetChild(0).GetComponent<UICenterOnChild>();
		manager.bigmodelParentParent = transform.GetChild(2).gameObject;
		manager.modelParentPrefab = transform.GetChild(1).GetChild(0).GetChild(0).gameObject;
		manager.itemWidth = 125;
		// Larger big and centered scales than the pet slider's 2.5 and 1.45.
		manager.bigModelScale = new Vector3(4.5f,4.5f,4.5f);
		manager.midMedelScale = new Vector3(1.6f,1.6f,1.6f);

		IList<Card> cards =  ServiceFactory.SharedFactory.GetCardService().GetAllCards();
		Dictionary<int,PrefabsInstantiateBaseData> dic = new Dictionary<int, PrefabsInstantiateBaseData>();
		// Keys follow card order from 0, matching the lookup by loop index in InitPanel.
		for (int i = 0; i < cards.Count; i++) {
			PrefabsInstantiateBaseData data = new PrefabsInstantiateBaseData();

			// The offset prefab name comes from the player table's 3dmodel entry for the card's
			// character id, and the model path appends that same id.
			string cardmodle = PlayerDataProvider.getPlayers()[cards[i].characterId]["3dmodel"].ToString();
			
			data.offsetPrefabName="UI/Homepage/" +cardmodle;
			data.modelPrefabName="PrimitiveObjects/InGameCharacters/character"+cards[i].characterId;
			dic.Add(i,data);
		}
		manager.dragOffsetPrefabItemNames = dic;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
