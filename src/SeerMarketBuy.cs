/*
 * Starts a real-money purchase for one market slot and applies the reward when the pay result
 * comes back. Each slot's parent is named by its index into the SeerMarketDataProvider list, and
 * Click maps that index to a pay item code. isPaySuccess marks a request from this slot as
 * pending: Click sets it, and the three SeerGamePay* handlers ignore results while it is false and
 * clear it once the reported PayItemType matches this slot. Every slot observes the same
 * notifications, so the pairing of type and slot index decides which slot reacts.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

[ExecuteInEditMode]
public class SeerMarketBuy : MonoBehaviour {

	/// <summary>
	/// Index into the market list, parsed from the parent's name; the name must be an integer
	/// string or int.Parse throws.
	/// </summary>
	private int thisItemNum;
	/// <summary>
	/// True while a pay request started by this slot is waiting for its result.
	/// </summary>
	private bool isPaySuccess;

    // Use this for initialization
	void Start ()
	{
        int index = int.Parse(transform.parent.name);
        thisItemNum = index;
        isPaySuccess = false;
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.SEER_PAY_GAME_FAILED);
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.SEER_PAY_GAME_CANCEL);
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.SEER_PAY_GAME_SUCCESS);
	}
	void Click()
	{
        // A second click is ignored until a result for the first request clears the flag.
        if (!isPaySuccess)
		{
			int index = int.Parse(transform.parent.name);
			
			thisItemNum = index;
			isPaySuccess = true;
		
 			// Slot to pay code: 0 and 1 are the two packs rewarded with fixed amounts, 2 to 4 the
 			// packs rewarded with their data.value; for example slot 2 sends "001".
 			if(index == 0)
			{	
                SeerPayServer.SharedPaySDK.PayItem("014");
			}else if(index == 1)
			{
                SeerPayServer.SharedPaySDK.PayItem("015");
			}else if(index == 2)
			{
                SeerPayServer.SharedPaySDK.PayItem("001");
			}else if(index == 3)
			{
                SeerPayServer.SharedPaySDK.PayItem("002");
			}else if(index == 4)
			{
                SeerPayServer.SharedPaySDK.PayItem("003");
			}
     	}
	}


	
	public void SeerGamePaySuccess(Notification notif)
	{
        if (!isPaySuccess)
        {
            return;
        }
        // Enum.Parse throws if the notification's PayItemType entry is not a PayItemType name.
        PayItemType type = (PayItemType)Enum.Parse(typeof(PayItemType),notif.data["PayItemType"].ToString());
		RewardMarketItem(type);
	}
	/// <summary>
	/// Bean packs add the slot's data.value, e.g. slot 3 with SEERDOU25000 adds 25000 coins; the
	/// two gift packs ignore data.value, which is 1, and grant fixed coins and tool counts instead.
	/// </summary>
	public void RewardMarketItem(PayItemType type)
	{
		IList marketDatas = SeerMarketDataProvider.GetMarketlistDatas();
		SeerMarketData data = marketDatas[thisItemNum] as SeerMarketData;
        if (type == PayItemType.SEERDOU4000 && thisItemNum == 2)
        {
            ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(data.value);
            isPaySuccess = false;
        }
        else if (type == PayItemType.SEERDOU25000 && thisItemNum == 3)
        {
            ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(data.value);
            isPaySuccess = false;
        }
        else if (type == PayItemType.SEERDOU60000 && thisItemNum == 4)
        {

            ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(data.value);
            isPaySuccess = false;
        }
        else if (type == PayItemType.GIFTKUXUAN && thisItemNum == 0)
        {
            FlurryAgent.logEvent("PAY_FOR_KUXUAN_LIBAO");
            ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(18888);
            ServiceFactory.SharedFactory.GetToolService().AddToolCount(TOOL_TYPE.TAIL_ADDITION, 10);
            ServiceFactory.SharedFactory.GetToolService().AddToolCount(TOOL_TYPE.PET_ADDITION, 10);
            isPaySuccess = false;
           
        }
        else if (type == PayItemType.GIFTCAOZHI && thisItemNum == 1)
        {
            FlurryAgent.logEvent("PAY_FOR_CAOZHI_LIBAO");
            ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(1888);
            ServiceFactory.SharedFactory.GetToolService().AddToolCount(TOOL_TYPE.DIE_RUSH, 3);
            ServiceFactory.SharedFactory.GetToolService().AddToolCount(TOOL_TYPE.SCORE_MULTIPLIER_UP, 3);
            isPaySuccess = false;
           

        }
        // The popup and coin refresh come after the whole branch chain, so the coin label is
        // redrawn after the credit.
        ConmonPop.passShowSimpleMessage(this, transform.parent.position, "购买成功", false);
		NotificationCenter.DefaultCenter.PostNotification(this,NotificationConstant.UI_REFRESH_COIN_COUNT);
	}
	
	public void SeerGamePayFailed(Notification notif)
	{
        
        if (!isPaySuccess)
        {
            return;
        }
        PayItemType type = (PayItemType)Enum.Parse(typeof(PayItemType), notif.data["PayItemType"].ToString());
        // pos keeps its default origin unless the type matches this slot, in which case the popup
        // appears at the slot's parent.
        Vector3 pos = new Vector3();

        if (type == PayItemType.SEERDOU4000 && thisItemNum == 2)
        {
            isPaySuccess = false;
            pos = transform.parent.position;
        }
        else if (type == PayItemType.SEERDOU25000 && thisItemNum == 3)
        {
            isPaySuccess = false;
            pos = transform.parent.position;
        }
        else if (type == PayItemType.SEERDOU60000 && thisItemNum == 4)
        {
            isPaySuccess = false;
            pos = transform.parent.position;
        }
        else if (type == PayItemType.GIFTKUXUAN && thisItemNum == 0)
        {
            isPaySuccess = false;
            pos = transform.parent.position;
        }
        else if (type == PayItemType.GIFTCAOZHI && thisItemNum == 1)
        {
            isPaySuccess = false;
            pos = transform.parent.position;
        }
        ConmonPop.passShowSimpleMessage(this, pos, "支付失败", false);
	}
	public void SeerGamePayCancle(Notification notif)
	{
        if (!isPaySuccess)
        {
            return;
        }
        // Same matching as the failure handler; only the message differs.
        PayItemType type = (PayItemType)Enum.Parse(typeof(PayItemType), notif.data["PayItemType"].ToString());
        Vector3 pos = new Vector3();
        if (type == PayItemType.SEERDOU4000 && thisItemNum == 2)
        {
            isPaySuccess = false;
            pos = transform.parent.position;
        }
        else if (type == PayItemType.SEERDOU25000 && thisItemNum == 3)
        {
            isPaySuccess = false;
            pos = transform.parent.position;
        }
        else if (type == PayItemType.SEERDOU60000 && thisItemNum == 4)
        {
            isPaySuccess = false;
            pos = transform.parent.position;
        }
        else if (type == PayItemType.GIFTKUXUAN && thisItemNum == 0)
        {
            isPaySuccess = false;
            pos = transform.parent.position;
        }
        else if (type == PayItemType.GIFTCAOZHI && thisItemNum == 1)
        {
            isPaySuccess = false;
          
            pos = transform.parent.position;
        }
        ConmonPop.passShowSimpleMessage(this,pos, "取消了支付",false);
	}
	
}
