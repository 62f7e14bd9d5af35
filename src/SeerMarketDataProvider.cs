/*
 * Builds the fixed market catalogue as a new list with new entries on every call.
 */
using UnityEngine;
using System.Collections;

public class SeerMarketDataProvider : MonoBehaviour {

	/// <summary>
	/// Order is the contract, since callers index it directly: 0 and 1 are the gift packs, 2, 3 and
	/// 4 the 4000, 25000 and 60000 bean packs; both gift packs carry value 1.
	/// </summary>
	public static ArrayList GetMarketlistDatas()
	{

        SeerMarketData kuxuanLibao = new SeerMarketData("超级礼包", "包含10个多重召唤,10个酷\n炫光芒,以及18888个豆", 18, 1);

        SeerMarketData caozhiLibao = new SeerMarketData("酷炫礼包", "包含3个双倍得分,3个开\n局冲刺,以及1888个豆", 3, 1);

        SeerMarketData tiyanka = new SeerMarketData("4000颗", "4000赛尔豆", 2, 4000);

        SeerMarketData petCard = new SeerMarketData("25000颗", "25000赛尔豆", 10, 25000);

        SeerMarketData vipCard = new SeerMarketData("60000颗", "60000赛尔豆", 20, 60000);

		return new ArrayList(){kuxuanLibao,caozhiLibao,tiyanka,petCard,vipCard};
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
