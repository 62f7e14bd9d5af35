/*
 * Fills the market's price and description labels from the catalogue when the scene starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SeerMarketStaticDisplay : MonoBehaviour {

	// Use this for initialization
	void Start () {
		IList list = SeerMarketDataProvider.GetMarketlistDatas();
		
		// Child i must correspond to catalogue entry i, so this object needs at least five
		// children in that order.
		for(int i = 0; i< list.Count;i++)
		{
			SeerMarketData data = list[i] as SeerMarketData;
			GameObject oneItem = transform.GetChild(i).gameObject;
	
            oneItem.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = "￥" + data.price.ToString();
			oneItem.transform.GetChild(1).gameObject.GetComponent<UILabel>().text = data.desc;
			// Only the bean packs, index 2 and up, have a third child whose first child is a label
			// that repeats the price.
			if(i>=2)
			{
                oneItem.transform.GetChild(2).GetChild(0).GetComponent<UILabel>().text = "￥" + data.price.ToString();
			}
			
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
