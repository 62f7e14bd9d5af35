/*
 * Base for one slider slot: SetItem builds the slot's small model from a
 * PrefabsInstantiateBaseData and keeps its card or pet for later lookups, and subclasses adjust
 * the model in ResetModel.
 */
using UnityEngine;

public abstract class SliderItemDataSet : MonoBehaviour
{
	public GameObject nowGameobject;
	public Card card;
	public Pet pet;
	public abstract void ResetModel(GameObject model,GameObject parentModel);

    /// <summary>
    /// The model is created at zero scale; UI3dDragSliderManager.SetMidModelScale later sets
    /// nowGameobject to one or to the centered scale.
    /// </summary>
    public void SetItem(PrefabsInstantiateBaseData data)
    {
        GameObject obj = Instantiate(Resources.Load(data.offsetPrefabName)) as GameObject;
        obj.transform.parent = transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        // KaluluFront alone gets a shifted position and 1.2 scale.
        if (data.offsetPrefabName == "UI/Homepage/KaluluFront")
        {
            obj.transform.localPosition = new Vector3(5,-5,0);
            obj.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
        }
		card = data.card;
		pet = data.pet;
        GameObject childHead = Instantiate(Resources.Load(data.modelPrefabName)) as GameObject;
        childHead.transform.parent = obj.transform.GetChild(0).transform;
        childHead.transform.localPosition = Vector3.zero;
        childHead.transform.localScale = Vector3.zero;
		nowGameobject = childHead;
        ResetModel(childHead,this.gameObject);

    }
    
}
