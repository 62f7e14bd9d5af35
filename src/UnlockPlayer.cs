/*
 * Drives the buy-and-upgrade flow for the currently selected character card. Click handlers read
 * the selected card from the card service. They either spend coins directly or start a store
 * purchase by item code, saving the card in payCard and raising isPaySuccess. The three
 * payment-outcome handlers act only while that flag is raised, clear it, parse the PayItemType
 * from the notification data and apply the matching unlock, upgrade or coin grant. Upgrades run
 * through GoToUpGrade, which plays sounds, logs analytics, raises the level and refreshes the
 * SeerRefreshCardInfo component five levels up the hierarchy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UnlockPlayer : MonoBehaviour {
    public MemberSwitcher memberSwitcher;
    /// <summary>
    /// Character this component is bound to, set in the Inspector. UnlockPlayerClick and the
    /// non-mode-1 max-level path use it instead of the selected card's id.
    /// </summary>
    public int charcterId  ;
    public GameObject ex;
    /// <summary>
    /// Despite its name, true means a purchase has been started and its outcome not yet handled.
    /// The outcome handlers ignore notifications while it is false and clear it on entry, so each
    /// started purchase is acted on at most once.
    /// </summary>
    private bool isPaySuccess;
    /// <summary>
    /// Card captured when a purchase starts, so the outcome handler works on the card that was
    /// selected then rather than re-reading the selection.
    /// </summary>
    private Card payCard;
	// Use this for initialization
	void Start () {
        // The flag starts lowered, so an outcome notification arriving before any purchase is
        // started here is ignored.
        isPaySuccess = false;
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.SEER_PAY_GAME_FAILED);
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.SEER_PAY_GAME_CANCEL);
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.SEER_PAY_GAME_SUCCESS);
        
	}
	
	// Update is called once per frame
	void Update () {
	}


	/// <summary>
	/// Writes the first level's cost for the selected card's character into two labels found by
	/// child index (child 7 of the parent and of this object), with the ￥ sign in front. A cost of
	/// 6 shows as ￥6. The fixed indexes tie this method to the prefab's child order.
	/// </summary>
	public void RefreshPrice(){
		int ids = ServiceFactory.SharedFactory.GetCardService().GetSelecTedDeafultCardID();
		Card card = ServiceFactory.SharedFactory.GetCardService ().GetCard(ids);
		UILabel panelPriceLabel = transform.parent.GetChild(7).GetChild(0).GetComponent<UILabel>();
		UILabel unlockPriceLabel = transform.GetChild (7).GetChild (1).GetComponent<UILabel>();
		
		PlayerUpgradeInfo info =  ServiceFactory.SharedFactory.GetGameDataService().GetPlayerUpgradeInfoByPlayerId(card.characterId);
		panelPriceLabel.text =  "￥" +  info.levelInfoList[0].levelCost;	
		unlockPriceLabel.text =  "￥" +  info.levelInfoList[0].levelCost;	
	}

    /// <summary>
    /// Ignored while a purchase is pending, which keeps repeated taps from opening a second
    /// payment. The item code is chosen from this component's serialized charcterId.
    /// </summary>
    public void UnlockPlayerClick() {
        if (!isPaySuccess) {
            payCard = ServiceFactory.SharedFactory.GetCardService().GetCard(ServiceFactory.SharedFactory.GetCardService().GetSelecTedDeafultCardID());
            isPaySuccess = true;
            if (this.charcterId == 104)
            {
                SeerPayServer.SharedPaySDK.PayItem("005");
            }
            else if(charcterId == 103){
                SeerPayServer.SharedPaySDK.PayItem("006");
            }
        }
    }

    /// <summary>
    /// Hides the parent panel, destroys the child at index 2 and sets Time.timeScale back to 1 so
    /// gameplay runs at normal speed. It then posts the notifications that resume the in-game timer
    /// and return to the game.
    /// </summary>
    public void ClosePanelClick() {
        transform.parent.gameObject.SetActive(false);
        Destroy(transform.GetChild(2).gameObject);
        Time.timeScale = 1;
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.INGAME_TOOL_TIMER_PLAY);
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.INGAME_RETURN_GAME, null);
    }

    /// <summary>
    /// Same flow as UnlockPlayerClick, but the item code is chosen from the selected card's
    /// characterId rather than the serialized field.
    /// </summary>
    public void UnlockPlayerSuccesess()
    {
        if (!isPaySuccess)
        {
            int ids = ServiceFactory.SharedFactory.GetCardService().GetSelecTedDeafultCardID();
            Card card = ServiceFactory.SharedFactory.GetCardService().GetCard(ids);
            payCard = card;
            isPaySuccess = true;
            if (card.characterId == 104)
            {
                SeerPayServer.SharedPaySDK.PayItem("005");
            }
            else if (card.characterId == 103)
            {
                SeerPayServer.SharedPaySDK.PayItem("006");
            }
        }
    }

    //CallBck
    public void SeerGamePaySuccess(Notification notif)
    {
        // Handles a successful payment. It returns unless a purchase is pending, then clears the
        // flag before acting so a repeated notification does nothing.
        if (!isPaySuccess) {  
            return ; 
        }
        isPaySuccess = false;
        // The item type arrives as text under the PayItemType key and is parsed into the enum.
        // Enum.Parse throws if the text matches no member.
        PayItemType type =(PayItemType)System.Enum.Parse(typeof(PayItemType), notif.data["PayItemType"].ToString()) ;
        if (type == PayItemType.UNLOCKKLL)
        {
            // Shows the overlay at child path 0/0/15 under the root found by name and plays the
            // unlock sound. openLockPanl then finishes the upgrade a second later. SetTeamLineup
            // receives 2 here and 3 in the next branch, with -1 for the remaining arguments.
            GameObject obj = GameObject.Find("MainUIRoot-Level1");
            obj.transform.GetChild(0).GetChild(0).GetChild(15).gameObject.SetActive(true);
            UIAudioController.sharedUIAudio().jiesuo.Play();
            StartCoroutine( openLockPanl(obj.transform.GetChild(0).GetChild(0).GetChild(15).gameObject));
            ServiceFactory.SharedFactory.GetLineUpService().SetTeamLineup(2, -1,-1,-1);
            FlurryAgent.logEvent("UNLOACK_KALULU");
        }
        else if (type == PayItemType.UNLOCKATD)
        {
            GameObject obj = GameObject.Find("MainUIRoot-Level1");
            obj.transform.GetChild(0).GetChild(0).GetChild(15).gameObject.SetActive(true);
            UIAudioController.sharedUIAudio().jiesuo.Play();
            StartCoroutine( openLockPanl(obj.transform.GetChild(0).GetChild(0).GetChild(15).gameObject));
            ServiceFactory.SharedFactory.GetLineUpService().SetTeamLineup(3, -1,-1,-1);
            FlurryAgent.logEvent("UNLOACK_ATIEDA");
        }
        else if (type == PayItemType.UPGRADE4)
        {
            // Upgrade purchases reuse GoToUpGrade with the card saved when the purchase started,
            // then log a per-character event.
            GoToUpGrade(payCard);
            if (payCard.characterId == 103)
            {
                FlurryAgent.logEvent("PAY_FOR_UPGRADE4_KALULU");
            }
            else if (payCard.characterId == 102)
            {
                FlurryAgent.logEvent("PAY_FOR_UPGRADE4_ATIEDA");
            }
            else if (payCard.characterId == 104)
            {
                FlurryAgent.logEvent("PAY_FOR_UPGRADE4_SAIXIAOXI");
            }
        }
        else if (type == PayItemType.UPGRADE5ATD
            || type == PayItemType.UPGRADE5KLL
            || type == PayItemType.UPGRADE5SXX)
        {
            GoToUpGrade(payCard);
            if (payCard.characterId == 103)
            {
                FlurryAgent.logEvent("PAY_FOR_UPGRADE5_KALULU");
            }
            else if (payCard.characterId == 102)
            {
                FlurryAgent.logEvent("PAY_FOR_UPGRADE5_ATIEDA");
            }
            else if (payCard.characterId == 104)
            {
                FlurryAgent.logEvent("PAY_FOR_UPGRADE5_SAIXIAOXI");
            }
        }
        else if (type == PayItemType.UPGRADEMAXATD ||
                type == PayItemType.UPGRADEMAXKLL ||
                type == PayItemType.UPGRADEMAXSXX)
        {
            // Game mode 1 jumps straight to the maximum level and refreshes the card info. Any
            // other mode raises one level for the serialized charcterId, closes the panel and
            // tells memberSwitcher the unlock succeeded.
            if (ServiceFactory.SharedFactory.GetGameModeService().GetCurrentGameMode() == 1)
            {
                ServiceFactory.SharedFactory.GetCardService().PlayerUpgradeMaxLevel(payCard.characterId);
                transform.parent.parent.parent.parent.parent.GetComponent<SeerRefreshCardInfo>().InitLableData(payCard);
            }
            else {
                ServiceFactory.SharedFactory.GetCardService().PlayerUpgradeLevel(charcterId);
                transform.parent.gameObject.SetActive(false);
                Destroy(transform.GetChild(2).gameObject);
                memberSwitcher.UnlockSuccess();
            }
            if (payCard.characterId == 103)
            {
                FlurryAgent.logEvent("PAY_MAXLEVEL_KALULU");
                UIAudioController.sharedUIAudio().StopOtherAudio();
                UIAudioController.sharedUIAudio().kaLuLuMaxLevel.Play();
                
            }
            else if (payCard.characterId == 102)
            {
                FlurryAgent.logEvent("PAY_MAXLEVEL_ATIEDA");
                UIAudioController.sharedUIAudio().StopOtherAudio();
                UIAudioController.sharedUIAudio().saiXiaoXiMaxLevel.Play();
                
            }
            else if (payCard.characterId == 104)
            {
                FlurryAgent.logEvent("PAY_MAXLEVEL_SAIXIAOXI");
                UIAudioController.sharedUIAudio().StopOtherAudio();
                UIAudioController.sharedUIAudio().aTieDaMaxLevel.Play();
                
            }
        }
        //增加赛尔豆;
        else if ((int)type == 0)
        {
            // The coin-pack branches share one pattern. They credit the pack value taken from the
            // market list (index 2 here, 4 and 3 below), upgrade the saved card, then charge the
            // level cost at index level - 1 and ask the coin label to refresh. For example,
            // crediting 4000 and charging 3000 leaves the balance 1000 higher than before the
            // purchase.
            FlurryAgent.logEvent("PAY_FOR_4000_SEER_DOU");
            IList mallDatas = SeerMarketDataProvider.GetMarketlistDatas();
            SeerMarketData currentItemData = mallDatas[2] as SeerMarketData;
            ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(currentItemData.value);
            GoToUpGrade(payCard);
            PlayerUpgradeInfo info =  ServiceFactory.SharedFactory.GetGameDataService().GetPlayerUpgradeInfoByPlayerId(payCard.characterId);
            ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(-info.levelInfoList[payCard.level -1].levelCost);
            NotificationCenter.DefaultCenter.PostNotification(this,NotificationConstant.UI_REFRESH_COIN_COUNT);
        }
        else if (type == PayItemType.SEERDOU60000)
        {
            FlurryAgent.logEvent("PAY_FOR_60000_SEER_DOU");
            IList mallDatas = SeerMarketDataProvider.GetMarketlistDatas();
            SeerMarketData currentItemData = mallDatas[4] as SeerMarketData;
            ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(currentItemData.value);
            GoToUpGrade(payCard);
            PlayerUpgradeInfo info = ServiceFactory.SharedFactory.GetGameDataService().GetPlayerUpgradeInfoByPlayerId(payCard.characterId);
            ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(-info.levelInfoList[payCard.level - 1].levelCost);
            NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_REFRESH_COIN_COUNT);
        }
        else if (type == PayItemType.SEERDOU25000)
        {
            FlurryAgent.logEvent("PAY_FOR_25000_SEER_DOU");
            IList mallDatas = SeerMarketDataProvider.GetMarketlistDatas();
            SeerMarketData currentItemData = mallDatas[3] as SeerMarketData;
            ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(currentItemData.value);
            Debug.LogError("currentItemData.value   " + currentItemData.value);
            GoToUpGrade(payCard);
            PlayerUpgradeInfo info = ServiceFactory.SharedFactory.GetGameDataService().GetPlayerUpgradeInfoByPlayerId(payCard.characterId);
            ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(-info.levelInfoList[payCard.level -1].levelCost);
            Debug.LogError("info.levelInfoList[payCard.level].levelCost  " + info.levelInfoList[payCard.level ].levelCost);
            NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_REFRESH_COIN_COUNT);
        }
    }

    public void SeerGamePayFailed(Notification notif)
    {
        // Handles a failed payment with the same pending-flag guard as the success handler. Each
        // listed type, including enum value 0, gets a simple popup saying the payment failed.
        if (!isPaySuccess) {  
            return ; 
        }
        isPaySuccess = false;
        PayItemType type = (PayItemType)System.Enum.Parse(typeof(PayItemType), notif.data["PayItemType"].ToString());
        if (type == PayItemType.UNLOCKKLL
            || type == PayItemType.UNLOCKATD
            || type == PayItemType.UPGRADE4
            || type == PayItemType.UPGRADE5ATD
            || type == PayItemType.UPGRADE5KLL
            || type == PayItemType.UPGRADE5SXX
            || type == PayItemType.UPGRADEMAXATD
            || type == PayItemType.UPGRADEMAXKLL
            || type == PayItemType.UPGRADEMAXSXX
            || type == PayItemType.SEERDOU25000
            || (int)type == 0
            || type == PayItemType.SEERDOU60000
            )
        {
            ConmonPop.passShowSimpleMessage(this, Vector3.zero, "支付失败", false);
        }
    }

    public void SeerGamePayCancle(Notification notif)
    {
        // Mirrors the failure handler but shows a message that the payment was cancelled.
        if (!isPaySuccess) { 
            return ; 
        }
        isPaySuccess = false;
        PayItemType type = (PayItemType)System.Enum.Parse(typeof(PayItemType), notif.data["PayItemType"].ToString());
        if (type == PayItemType.UNLOCKKLL
            || type == PayItemType.UNLOCKATD
            || type == PayItemType.UPGRADE4
            || type == PayItemType.UPGRADE5ATD
            || type == PayItemType.UPGRADE5KLL
            || type == PayItemType.UPGRADE5SXX
            || type == PayItemType.UPGRADEMAXATD
            || type == PayItemType.UPGRADEMAXKLL
            || type == PayItemType.UPGRADEMAXSXX
            || type == PayItemType.SEERDOU25000
            || (int)type == 0
            || type == PayItemType.SEERDOU60000
            )
    {
        ConmonPop.passShowSimpleMessage(this, Vector3.zero, "取消了支付", false);
    }
}


	/// <summary>
	/// Upgrades the selected card by one level. card.level indexes the next level's entry in
	/// levelInfoList, and the method returns at level 5 or more before any indexing. A levelType of
	/// 1 means the step is bought through the store; otherwise it is paid in coins.
	/// </summary>
	public void UpgradePlay(){
		int ids = ServiceFactory.SharedFactory.GetCardService().GetSelecTedDeafultCardID();
		Card card = ServiceFactory.SharedFactory.GetCardService().GetCard(ids);
		PlayerUpgradeInfo info =  ServiceFactory.SharedFactory.GetGameDataService().GetPlayerUpgradeInfoByPlayerId(card.characterId);
        if (card.level >= 5) {
            return;
        }
		if(info.levelInfoList[card.level].levelType == 1){
            payCard = card;
            isPaySuccess = true;
            // For store-bought steps, level 3 uses one shared item code and level 4 uses a
            // per-character code. The outcome arrives later in the payment handlers, with payCard
            // already saved.
            if (card.level == 3)
            {
                SeerPayServer.SharedPaySDK.PayItem("007");
            }
            else if (card.level == 4)
            {
                if (card.characterId == 102)
                {
                    SeerPayServer.SharedPaySDK.PayItem("008");
                }
                else if (card.characterId == 104)
                {
                    SeerPayServer.SharedPaySDK.PayItem("010");
                }
                else if (card.characterId == 103)
                {
                    SeerPayServer.SharedPaySDK.PayItem("012");
                }
            }
		}else{
            payCard = card;
            Debug.LogError("    " + ServiceFactory.SharedFactory.GetUserInfoService().GetCoinCount() + "      " + info.levelInfoList[card.level ].levelCost);
            // With enough coins the card upgrades at once and the cost is deducted; for example,
            // 5000 coins against a cost of 3000 upgrades the card. Without enough, the pending
            // flag is raised and the level cost is passed to PaySeerDouIsNotEnough. The coin-pack
            // branches of the success handler then finish the upgrade for payCard.
            if (ServiceFactory.SharedFactory.GetUserInfoService().GetCoinCount() >= info.levelInfoList[card.level].levelCost)
            {
                GoToUpGrade(card);

                ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(-info.levelInfoList[card.level - 1].levelCost);
                NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_REFRESH_COIN_COUNT);
            }
            else {
                isPaySuccess = true;
                SeerPayServer.SharedPaySDK.PaySeerDouIsNotEnough(info.levelInfoList[card.level].levelCost);
            }
		}
	}

    /// <summary>
    /// Applies one level to card. Level 4 counts as the step to maximum and plays that character's
    /// max-level sound; other levels play its upgrade sound. It then logs an analytics event whose
    /// value is the new level (level 2 logs "3") and calls PlayerUpgradeLevel. Finally it refreshes
    /// the card info component five parents up, which must exist there for the refresh call to
    /// succeed.
    /// </summary>
    public void GoToUpGrade(Card card)
    {

        if (card.level == 4)
        {
            if (card.characterId == 103)
            {
                UIAudioController.sharedUIAudio().StopOtherAudio();
                UIAudioController.sharedUIAudio().kaLuLuMaxLevel.Play();
            }
            else if (card.characterId == 102)
            {
                UIAudioController.sharedUIAudio().StopOtherAudio();
                UIAudioController.sharedUIAudio().saiXiaoXiMaxLevel.Play();
            }
            else if (card.characterId == 104)
            {
                UIAudioController.sharedUIAudio().StopOtherAudio();
                UIAudioController.sharedUIAudio().aTieDaMaxLevel.Play();
            }
        }
        else
        {

            Debug.LogError(card.characterId + "charcterId  shengji");
            if (card.characterId == 103)
            {
                UIAudioController.sharedUIAudio().StopOtherAudio();
                UIAudioController.sharedUIAudio().KaLuLuUpgrade.Play();
            }
            else if (card.characterId == 102)
            {
                UIAudioController.sharedUIAudio().StopOtherAudio();
                UIAudioController.sharedUIAudio().saiXiaoXiUpgrade.Play();

            }
            else if (card.characterId == 104)
            {
                UIAudioController.sharedUIAudio().StopOtherAudio();
                UIAudioController.sharedUIAudio().aTieDaUpgrade.Play();

            }
        }

        // A fresh dictionary per call holds the single level parameter sent with the event.
        Dictionary<string, string> dictionary = new Dictionary<string, string>();
        if (card.characterId == 103)
        {
            dictionary.Add("kallulu", (card.level + 1).ToString());
            FlurryAgent.logEvent("UPGRADE_KALULU_TO_XX_LEVEL", dictionary);
            if (card.level == 4)
            {
                UIAudioController.sharedUIAudio().StopOtherAudio();
                UIAudioController.sharedUIAudio().kaLuLuMaxLevel.Play();

            }
            

        }
        else if (card.characterId == 102)
        {
            dictionary.Add("saixiaoxi", (card.level + 1).ToString());
            FlurryAgent.logEvent("UPGRADE_SAIXIAOXI_TO_XX_LEVEL", dictionary);
            if (card.level == 4)
            {
                UIAudioController.sharedUIAudio().StopOtherAudio();
                UIAudioController.sharedUIAudio().saiXiaoXiMaxLevel.Play();

            }

        }
        else if (card.characterId == 104)
        {
            dictionary.Add("atieda", (card.level + 1).ToString());
            FlurryAgent.logEvent("UPGRADE_ATIEDA_TO_XX_LEVEL", dictionary);
            if (card.level == 4)
            {
                UIAudioController.sharedUIAudio().StopOtherAudio();
                UIAudioController.sharedUIAudio().aTieDaMaxLevel.Play();

            }
        }
        // The level change goes through the card service by character id, and the refresh then
        // redraws the labels from card.
        ServiceFactory.SharedFactory.GetCardService().PlayerUpgradeLevel(card.characterId);
        transform.parent.parent.parent.parent.parent.GetComponent<SeerRefreshCardInfo>().InitLableData(card);
    }

    /// <summary>
    /// Starts the store purchase that takes the selected card straight to the maximum level, using
    /// a per-character item code. Cards at level 5 or more return before the pending flag is
    /// raised. The success handler's max-level branch applies the result.
    /// </summary>
    public void UpgradeMaxLevel() {
        int ids = ServiceFactory.SharedFactory.GetCardService().GetSelecTedDeafultCardID();
        Card card = ServiceFactory.SharedFactory.GetCardService().GetCard(ids);

        if (card.level >= 5) {
            return;
        }
        
        payCard = card;
        isPaySuccess = true;

        if (card.characterId == 102)
        {
            SeerPayServer.SharedPaySDK.PayItem("009");
        }
        else if (card.characterId == 104)
        {
            SeerPayServer.SharedPaySDK.PayItem("011");
        }
        else if (card.characterId == 103)
        {
            SeerPayServer.SharedPaySDK.PayItem("013");
        }
    }

    /// <summary>
    /// Runs after a successful unlock. It waits one second of scaled game time, so it stalls while
    /// Time.timeScale is 0. It then raises the saved card's level, refreshes the card info and
    /// hides the overlay shown for the unlock.
    /// </summary>
    IEnumerator openLockPanl(GameObject go)
    {
        yield return new WaitForSeconds(1);
        ServiceFactory.SharedFactory.GetCardService().PlayerUpgradeLevel(payCard.characterId);
        transform.parent.parent.parent.parent.parent.GetComponent<SeerRefreshCardInfo>().InitLableData(payCard);
        go.SetActive(false);
    }
   }
