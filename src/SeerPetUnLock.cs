/*
 * Unlocks the pet selected in the pet panel, either by spending in-game coins or through the pay
 * SDK. UnlockPet reads the selection from the UIPetPanelRefresh four parents up and keeps it in
 * buyPetID; when coins suffice the unlock starts at once, otherwise a pay request is started and
 * isPaySuccess marks it pending. The result handlers act only while that flag is set and clear it
 * first; a success either unlocks the pet directly or credits a bean pack and then charges the
 * pet's price. The grant itself is done by openLockPanl after a one-second wait.
 */
using UnityEngine;
using System.Collections;
using System;

[ExecuteInEditMode]
public class SeerPetUnLock : MonoBehaviour {
	/// <summary>
	/// Pet chosen by the last UnlockPet call; openLockPanl reads it after its wait.
	/// </summary>
	private int buyPetID;
	/// <summary>
	/// Set when a coin shortfall or a paid unlock starts a pay request.
	/// </summary>
	private bool isPaySuccess;

	// Use this for initialization
	void Start () {
		isPaySuccess = false;
		NotificationCenter.DefaultCenter.AddObserver(this,NotificationConstant.SEER_PAY_GAME_FAILED);
		NotificationCenter.DefaultCenter.AddObserver(this,NotificationConstant.SEER_PAY_GAME_CANCEL);
		NotificationCenter.DefaultCenter.AddObserver(this,NotificationConstant.SEER_PAY_GAME_SUCCESS);
	}

	public void  UnlockPet()
	{
		int petid = transform.parent.parent.parent.parent.GetComponent<UIPetPanelRefresh>().nowSelectedPetId;
		BuyPetData data = ServiceFactory.SharedFactory.GetPetDataService().GetBuyDataWithId(petid);
		buyPetID = petid;
		// buyType 0 prices the pet in coins via buyCount; any other value starts a paid item
		// chosen by pet id.
		if(data.buyType == 0)
		{

			GameObject mainpanel = GameObject.Find("MainUIRoot-Level1");
			if(ServiceFactory.SharedFactory.GetUserInfoService().GetCoinCount()>=data.buyCount)
			{
			// Shows the unlock panel, the sixteenth child two levels under the main UI root, which
			// the coroutine hides again.
			mainpanel.transform.GetChild(0).GetChild(0).GetChild(15).gameObject.SetActive(true);
			
			StartCoroutine(openLockPanl(mainpanel.transform.GetChild(0).GetChild(0).GetChild(15).gameObject));
			
			
			// Coins are taken now, while the pet itself is granted a second later by the
			// coroutine.
			ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(-data.buyCount);
			NotificationCenter.DefaultCenter.PostNotification(this,NotificationConstant.UI_REFRESH_COIN_COUNT);
			UIAudioController.sharedUIAudio().jiesuo.Play();
			FlurryAgent.logEvent("UNLOACK_SAILA");
			}else{
				isPaySuccess=true;

                // A bean-pack success for this request is handled in SeerGamePaySuccess by
                // crediting the pack and then charging buyCount.
                SeerPayServer.SharedPaySDK.PaySeerDouIsNotEnough(data.buyCount);
            }
			
		}else{
			isPaySuccess = true;
            if (petid == 102)
            {
                SeerPayServer.SharedPaySDK.PayItem("017");
            }
            else if (petid == 104)
            {
                SeerPayServer.SharedPaySDK.PayItem("018");
            }
            else if (petid == 101)
            {
                SeerPayServer.SharedPaySDK.PayItem("019");
            }
            else if (petid == 100)
            {
                SeerPayServer.SharedPaySDK.PayItem("020");
            }
		}
	}
	
	/// <summary>
	/// Waits one second, grants the pet, makes it the used pet only if none is in use yet,
	/// refreshes the panel on it, then hides the unlock panel passed in as go.
	/// </summary>
	IEnumerator openLockPanl(GameObject go)
	{
		yield return new WaitForSeconds(1);
		ServiceFactory.SharedFactory.GetPetDataService().BuyTargetPet(buyPetID);
		if(ServiceFactory.SharedFactory.GetPetDataService().GetUsedPet()==null)
		{
			ServiceFactory.SharedFactory.GetPetDataService().UsePet(buyPetID);

		}
		transform.parent.parent.parent.parent.GetComponent<UIPetPanelRefresh>().RefreshData(buyPetID);
		go.SetActive(false);

	}


	public void SeerGamePaySuccess(Notification notif)
	{
        if (!isPaySuccess)
        {
            return;
        }
		isPaySuccess = false;
		
		// Fresh catalogue copy; indices 2, 4 and 3 below are the 4000, 60000 and 25000 packs.
		IList marketDatas = SeerMarketDataProvider.GetMarketlistDatas();
		PayItemType type = (PayItemType)Enum.Parse(typeof(PayItemType),notif.data["PayItemType"].ToString());
		// Paid unlock types grant the pet with no change to coins.
		if(type == PayItemType.UNLOCKQQ || type == PayItemType.UNLOCKZR || type == PayItemType.UNLOCKKS || type == PayItemType.UNLODKLY)
		{
            GameObject mainpanel = GameObject.Find("MainUIRoot-Level1");
            mainpanel.transform.GetChild(0).GetChild(0).GetChild(15).gameObject.SetActive(true);

            StartCoroutine(openLockPanl(mainpanel.transform.GetChild(0).GetChild(0).GetChild(15).gameObject));

            UIAudioController.sharedUIAudio().jiesuo.Play();
		    if (type == PayItemType.UNLOCKQQ) {
		        FlurryAgent.logEvent ("UNLOACK_QIUQIU");
		    }  
		    else if (type == PayItemType.UNLOCKZR) {
		        FlurryAgent.logEvent ("UNLOACK_ZONGREN");
		    }
		    else if (type == PayItemType.UNLOCKKS) {
		        FlurryAgent.logEvent ("UNLOACK_KASEN");
		    }
		    else if (type == PayItemType.UNLODKLY) {
		        FlurryAgent.logEvent ("UNLOACK_LUOYI");
		    }   
		}else if(type == PayItemType.SEERDOU4000)
		{
			//4000
			FlurryAgent.logEvent("PAY_FOR_4000_SEER_DOU");

			// Credit the pack, then charge the pet's price: with buyCount 3000 the 4000 pack
			// leaves a net gain of 1000 coins and the pet unlocked.
			SeerMarketData data = marketDatas[2] as SeerMarketData;
			ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(data.value);
			GameObject mainpanel = GameObject.Find("MainUIRoot-Level1");
			BuyPetData petdata = ServiceFactory.SharedFactory.GetPetDataService().GetBuyDataWithId(buyPetID);
			mainpanel.transform.GetChild(0).GetChild(0).GetChild(15).gameObject.SetActive(true);
			
			StartCoroutine(openLockPanl(mainpanel.transform.GetChild(0).GetChild(0).GetChild(15).gameObject));
			ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(-petdata.buyCount);

		}else if(type == PayItemType.SEERDOU60000)
		{
			//60000
			FlurryAgent.logEvent("PAY_FOR_60000_SEER_DOU");
			SeerMarketData data = marketDatas[4] as SeerMarketData;
			ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(data.value);
			GameObject mainpanel = GameObject.Find("MainUIRoot-Level1");
			BuyPetData petdata = ServiceFactory.SharedFactory.GetPetDataService().GetBuyDataWithId(buyPetID);
			mainpanel.transform.GetChild(0).GetChild(0).GetChild(15).gameObject.SetActive(true);
			
			StartCoroutine(openLockPanl(mainpanel.transform.GetChild(0).GetChild(0).GetChild(15).gameObject));
			ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(-petdata.buyCount);
		}else if(type == PayItemType.SEERDOU25000)
		{
			FlurryAgent.logEvent("PAY_FOR_25000_SEER_DOU");
			//25000
			SeerMarketData data = marketDatas[3] as SeerMarketData;
			ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(data.value);
			GameObject mainpanel = GameObject.Find("MainUIRoot-Level1");
			BuyPetData petdata = ServiceFactory.SharedFactory.GetPetDataService().GetBuyDataWithId(buyPetID);
			mainpanel.transform.GetChild(0).GetChild(0).GetChild(15).gameObject.SetActive(true);
			
			StartCoroutine(openLockPanl(mainpanel.transform.GetChild(0).GetChild(0).GetChild(15).gameObject));
			ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(-petdata.buyCount);
		}
		// Posted after the branches so the coin label shows both the credit and the charge.
		NotificationCenter.DefaultCenter.PostNotification(this,NotificationConstant.UI_REFRESH_COIN_COUNT);
	}
	
	public void SeerGamePayFailed(Notification notif)
	{
		if(!isPaySuccess)
		{
			return;
		}
		isPaySuccess = false;
		PayItemType type = (PayItemType)Enum.Parse(typeof(PayItemType),notif.data["PayItemType"].ToString());
        // The popup appears only for the unlock and bean-pack types; the flag is cleared either
        // way.
        if (type == PayItemType.UNLOCKQQ || type == PayItemType.UNLOCKZR || type == PayItemType.UNLOCKKS || type == PayItemType.UNLODKLY
		    || type == PayItemType.SEERDOU25000 || type == PayItemType.SEERDOU4000 || type == PayItemType.SEERDOU60000)
        {
        	ConmonPop.passShowSimpleMessage(this,transform.position, "支付失败",false);
        }
	}
	public void SeerGamePayCancle(Notification notif)
	{
		
		if(!isPaySuccess)
		{
			return;
		}
		isPaySuccess = false;
		PayItemType type = (PayItemType)Enum.Parse(typeof(PayItemType),notif.data["PayItemType"].ToString());
        // Same filter as the failure handler, with a cancel message.
        if (type == PayItemType.UNLOCKQQ || type == PayItemType.UNLOCKZR || type == PayItemType.UNLOCKKS || type == PayItemType.UNLODKLY
		    || type == PayItemType.SEERDOU25000 || type == PayItemType.SEERDOU4000 || type == PayItemType.SEERDOU60000)
        {
            ConmonPop.passShowSimpleMessage(this, transform.position, "支付取消", false);

		}
	}
}
