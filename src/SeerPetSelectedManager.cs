/*
 * Configures the pet slider held by the fifth child of this object, feeds it the last five pets
 * from the pet service and builds the panel centered on the fourth of them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SeerPetSelectedManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		UI3dDragSliderManager manager = transform.GetChild(4).gameObject.GetComponent<UI3dDragSliderManagerForPet>();
		manager.mScrollView = manager.transform.GetChild(1).GetComponent<UIScrollView>();
		manager.centerchild = manager.transform.GetChild(1).GetChild(0).GetComponent<UICenterOnChild>();
		manager.bigmodelParentParent = manager.transform.GetChild(2).gameObject;
		manager.modelParentPrefab = manager.transform.GetChild(1).GetChild(0).GetChild(0).gameObject;
		manager.itemWidth = 125;
		manager.bigModelScale = new Vector3(2.5f,2.5f,2.5f);
		manager.midMedelScale = new Vector3(1.45f,1.45f,1.45f);
		IList<Pet> pets =  ServiceFactory.SharedFactory.GetPetDataService().GetAllPets();
		List<Pet> dragpets = new List<Pet>();
		// Assumes at least five pets; with eight pets this copies indices 3 to 7.
		for(int i = pets.Count-5;i< pets.Count;i++)
		{
			dragpets.Add(pets[i]);
		}
		
		Dictionary<int,PrefabsInstantiateBaseData> dic = new Dictionary<int, PrefabsInstantiateBaseData>();
		// Keys run 0 to 4 because InitPanel looks slots up by its loop index.
		for (int i = 0; i < dragpets.Count; i++) {
			PrefabsInstantiateBaseData data = new PrefabsInstantiateBaseData();
			data.offsetPrefabName="UI/Pet/PetFront"+dragpets[i].id;
			data.modelPrefabName="pets/"+dragpets[i].model;
			// Each slot's pet is fetched again from the service by id rather than taken from the
			// list entry.
			data.pet=ServiceFactory.SharedFactory.GetPetDataService().GetPet(dragpets[i].id);
			dic.Add(i,data);
		}
		manager.dragOffsetPrefabItemNames = dic;
		// Slot 3 starts centered and is the first one shown as the big model.
		manager.InitPanel(3);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
