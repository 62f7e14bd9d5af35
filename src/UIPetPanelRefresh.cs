/*
 * Fills the pet info panel for a selected pet. RefreshData stores the pet id and caches the panel,
 * picks the action button from ownership and the pet in use, and then calls SetLable. SetLable
 * fills the name, description, the two skill labels and the price display. EqiupmentPet reuses the
 * cached panel and stored id, so RefreshData must have run first.
 */
using UnityEngine;

public class UIPetPanelRefresh : MonoBehaviour
{
	public int nowSelectedPetId;
	private GameObject SeerPetInfoPanel;

	public void RefreshData (int petID)
	{
		nowSelectedPetId = petID;
		// Only RefreshData assigns this field, and EqiupmentPet depends on it.
		SeerPetInfoPanel = transform.GetChild (0).gameObject;
		Pet nowpet = ServiceFactory.SharedFactory.GetPetDataService ().GetUsedPet ();
		bool statu = ServiceFactory.SharedFactory.GetPetDataService ().GetPetOwnedStatus (petID);
		// Exactly one of buttons 0, 3 and 4 under child 3/0 ends up active: 4 when this pet is in
		// use, 3 when owned but not in use, 0 when not owned.
		if (statu) {
			// No pet in use counts as not in use, so an owned pet gets button 3.
			if (nowpet != null) {
				if (petID == nowpet.id) {
					SeerPetInfoPanel.transform.GetChild (3).GetChild (0).GetChild (4).gameObject.SetActive (true);
					SeerPetInfoPanel.transform.GetChild (3).GetChild (0).GetChild (0).gameObject.SetActive (false);
					SeerPetInfoPanel.transform.GetChild (3).GetChild (0).GetChild (3).gameObject.SetActive (false);
				} else {
					SeerPetInfoPanel.transform.GetChild (3).GetChild (0).GetChild (4).gameObject.SetActive (false);
					SeerPetInfoPanel.transform.GetChild (3).GetChild (0).GetChild (0).gameObject.SetActive (false);
					SeerPetInfoPanel.transform.GetChild (3).GetChild (0).GetChild (3).gameObject.SetActive (true);

				}
			} else {
				SeerPetInfoPanel.transform.GetChild (3).GetChild (0).GetChild (0).gameObject.SetActive (false);
				SeerPetInfoPanel.transform.GetChild (3).GetChild (0).GetChild (3).gameObject.SetActive (true);
				SeerPetInfoPanel.transform.GetChild (3).GetChild (0).GetChild (4).gameObject.SetActive (false);
			}
		} else {
			SeerPetInfoPanel.transform.GetChild (3).GetChild (0).GetChild (0).gameObject.SetActive (true);
			SeerPetInfoPanel.transform.GetChild (3).GetChild (0).GetChild (3).gameObject.SetActive (false);
			SeerPetInfoPanel.transform.GetChild (3).GetChild (0).GetChild (4).gameObject.SetActive (false);
		}
		SetLable (nowSelectedPetId);
	}

	// 设置必要数据
	private void SetLable (int nowSelectedPetId)
	{
		// 设置名称
		transform.GetChild (0).GetChild (1).GetComponent<UILabel> ().text = ServiceFactory.SharedFactory.GetPetDataService ().GetPet (nowSelectedPetId).name;
		// 设置描述
		transform.GetChild (0).GetChild (10).GetComponent<UILabel> ().text = ServiceFactory.SharedFactory.GetPetDataService ().GetPet (nowSelectedPetId).desc;
		// 设置新技能
		transform.GetChild (0).GetChild (5).GetChild (0).GetChild (2).GetComponent<UILabel> ().text = ServiceFactory.SharedFactory.GetSkillService ().GetNowPetSkillsDes (nowSelectedPetId);
		// 设置认识技能
		transform.GetChild (0).GetChild (5).GetChild (0).GetChild (3).GetComponent<UILabel> ().text = ServiceFactory.SharedFactory.GetSkillService ().GetNowPetSkillsDes (nowSelectedPetId);
		// 设置购买按钮设置
		transform.GetChild (0).GetChild (3).GetChild (0).GetChild (0).GetChild (2).gameObject.SetActive (false);
		// Children 1 to 3 of button 0 under child 3/0 are the price display. Button 0 is the one
		// RefreshData shows for a pet that is not owned. These lines reset it to child 1 shown and
		// children 2 and 3 hidden before buyType picks the layout.
		transform.GetChild (0).GetChild (3).GetChild (0).GetChild (0).GetChild (3).gameObject.SetActive (false);
		transform.GetChild (0).GetChild (3).GetChild (0).GetChild (0).GetChild (1).gameObject.SetActive (true);
		BuyPetData buyData = ServiceFactory.SharedFactory.GetPetDataService ().GetBuyDataWithId (nowSelectedPetId);
		// A buyType of 0 shows the plain count on child 2, so 500 shows "500". Any other type
		// writes "￥" plus the count into both labels of child 1, so 6 shows "￥6".
		if (buyData.buyType == 0) {
			transform.GetChild (0).GetChild (3).GetChild (0).GetChild (0).GetChild (1).gameObject.SetActive (false);
			transform.GetChild (0).GetChild (3).GetChild (0).GetChild (0).GetChild (2).gameObject.SetActive (true);
			transform.GetChild (0).GetChild (3).GetChild (0).GetChild (0).GetChild (3).gameObject.SetActive (true);
			transform.GetChild (0).GetChild (3).GetChild (0).GetChild (0).GetChild (2).GetComponent<UILabel> ().text = buyData.buyCount + "";
		} else {
			transform.GetChild (0).GetChild (3).GetChild (0).GetChild (0).GetChild (1).GetChild (0).GetComponent<UILabel> ().text = "￥" + buyData.buyCount;
			transform.GetChild (0).GetChild (3).GetChild (0).GetChild (0).GetChild (1).GetChild (1).GetComponent<UILabel> ().text = "￥" + buyData.buyCount;
		}
	}

	// 使可购买拥有的精灵上阵
	public void EqiupmentPet ()
	{
		// The buttons switch to the in-use state unconditionally. Only the service call below
		// depends on ownership.
		SeerPetInfoPanel.transform.GetChild (3).GetChild (0).GetChild (0).gameObject.SetActive (false);
		SeerPetInfoPanel.transform.GetChild (3).GetChild (0).GetChild (3).gameObject.SetActive (false);
		SeerPetInfoPanel.transform.GetChild (3).GetChild (0).GetChild (4).gameObject.SetActive (true);
		// 如果拥有精灵，且目前所用精灵不为该精灵，更换精灵
		bool petIsOwned = ServiceFactory.SharedFactory.GetPetDataService ().GetPetOwnedStatus (nowSelectedPetId);
		Pet usedPet = ServiceFactory.SharedFactory.GetPetDataService ().GetUsedPet ();
		// UsePet runs only for an owned pet when no pet is in use or a different pet is. Choosing
		// the pet already in use changes nothing in the service.
		if (petIsOwned && (usedPet == null || usedPet.id != nowSelectedPetId)) {
			ServiceFactory.SharedFactory.GetPetDataService ().UsePet (nowSelectedPetId);
		}
	}

}
