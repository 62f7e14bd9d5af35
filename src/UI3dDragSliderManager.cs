/*
 * Drives a horizontally scrolled row of 3D model slots with an enlarged copy of the centered slot.
 * InitPanel clones modelParentPrefab once per dictionary entry, lays the clones out around
 * midIndex and fills each through its SliderItemDataSet, then shows the big model and hooks the
 * center callback. When the scroll view centers a different slot, OnCenterFinished rebuilds the
 * big model and rescales the small ones; subclasses prepare the big model in SetModelLayer.
 */
using UnityEngine;
using System.Collections.Generic;
public abstract class UI3dDragSliderManager : MonoBehaviour {
	public UICenterOnChild centerchild;
	public UIScrollView mScrollView;
	public GameObject modelParentPrefab;
	public GameObject bigmodelParentParent;
	public Vector3 bigModelScale;
	public Vector3 midMedelScale;
	/// <summary>
	/// Keys must run 0 to Count-1, since slots are looked up by their position.
	/// </summary>
	public Dictionary<int,PrefabsInstantiateBaseData> dragOffsetPrefabItemNames;
	public float itemWidth = 125;
	/// <summary>
	/// Index of the centered slot, equal to that slot's GameObject name.
	/// </summary>
	int cureentIndex;
	/// <summary>
	/// Slot clones in creation order, so list index equals dictionary key.
	/// </summary>
	List<GameObject> allCardGameObjs = new List<GameObject>();
	public abstract void SetModelLayer(GameObject model, GameObject sliderItem);
	// Use this for initialization
	void Start () {


		
	}
	void OnCenterFinished(GameObject go)
	{
		// Re-centering the slot that is already current does nothing.
		if(int.Parse(go.name) != cureentIndex)
		{
			cureentIndex = int.Parse(go.name);
			ShowBigModel(cureentIndex);
		}
		
		
	}
	
	
	void ShowBigModel(int index)
	{
		//初始化大模型
		if(bigmodelParentParent.transform.childCount>0)
		{
			// Only the first child is destroyed, so the big-model parent holds one model at a
			// time.
			Destroy(bigmodelParentParent.transform.GetChild(0).gameObject);
		}
		GameObject offsetObj = Instantiate(Resources.Load(dragOffsetPrefabItemNames[index].offsetPrefabName)) as GameObject;
		offsetObj.transform.parent = bigmodelParentParent.transform;
		// Two offset prefabs get hand-tuned positions; every other one sits at the parent's
		// origin.
		if(dragOffsetPrefabItemNames[index].offsetPrefabName == "UI/Homepage/AtiedaFront")
		{
			offsetObj.transform.localPosition = new Vector3(0,25,0); 
		}else if(dragOffsetPrefabItemNames[index].offsetPrefabName == "UI/Homepage/KaluluFront")
		{
			offsetObj.transform.localPosition = new Vector3(-12,-25,0); 
		}else{
			offsetObj.transform.localPosition = Vector3.zero; 
		}
		offsetObj.transform.localScale = Vector3.one;
		GameObject childHead = Instantiate(Resources.Load(dragOffsetPrefabItemNames[index].modelPrefabName)) as GameObject;
		childHead.transform.parent = offsetObj.transform.GetChild(0).transform;
		childHead.transform.localPosition = new Vector3(0,0,0);
		childHead.transform.localScale = bigModelScale;
		SetModelLayer(childHead,allCardGameObjs[index]);
		SetMidModelScale();
		NotificationCenter.DefaultCenter.PostNotification(this,NotificationConstant.INGAME_ON_IDLE);
		if(childHead.transform.GetChild(1).GetChild(0).GetComponent<SwitchLaneTurnerHead>()!=null)
		{
			childHead.transform.GetChild(1).GetChild(0).GetComponent<SwitchLaneTurnerHead>().enabled = false;
		}

	}
	private void SetMidModelScale()
	{
		for(int i = 0; i< allCardGameObjs.Count;i++)
		{
			if(i == cureentIndex)
			{
				allCardGameObjs[cureentIndex].GetComponent<SliderItemDataSet>().nowGameobject.transform.localScale = midMedelScale;
			}else{
				allCardGameObjs[i].GetComponent<SliderItemDataSet>().nowGameobject.transform.localScale = Vector3.one;
			}
		}
	}
	public void InitPanel(int midIndex)
	{
		// The template is hidden so only the clones show.
		modelParentPrefab.gameObject.SetActive(false);
		cureentIndex = midIndex;
		
		for(int i = 0; i< dragOffsetPrefabItemNames.Keys.Count;i++)
		{
			GameObject cardObj = Instantiate(modelParentPrefab) as GameObject;
			cardObj.transform.parent = centerchild.transform;
			
			// The name carries the index that OnCenterFinished parses back.
			cardObj.name = i.ToString();
			
			// Slots sit itemWidth apart around the center: with midIndex 3 and width 125, slot 0
			// goes to x -375 and slot 4 to x 125.
			if(i<cureentIndex)
			{
				
				cardObj.transform.localPosition = new Vector3(-(cureentIndex-i)*itemWidth,0,0);
			}else if(i == cureentIndex)
			{
				
				cardObj.transform.localPosition = new Vector3(0,0,0);
				
			}else if(i > cureentIndex)
			{
				
				cardObj.transform.localPosition = new Vector3((i-cureentIndex)*itemWidth,0,0); 
			}
			cardObj.transform.localScale = Vector3.one;
			cardObj.SetActive(true);
			allCardGameObjs.Add(cardObj);
			cardObj.GetComponent<SliderItemDataSet>().SetItem(dragOffsetPrefabItemNames[i]);

		}
		
		// Built directly here, because OnCenterFinished skips the slot that already matches
		// cureentIndex.
		ShowBigModel(cureentIndex);
		centerchild.onCenter = OnCenterFinished;

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
