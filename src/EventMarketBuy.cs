/*
 * Handles a purchase from one event market row, paid from the user's event coin balance. The price
 * comes from the button's own label and the slot index from the parent row's name, which
 * EventMarketActiveController sets to 0 through 3. Slots 2 and 3 are blocked below badge level 3.
 * Otherwise, if the balance covers the price, the price is deducted first. Slots 0 and 1 then
 * collect a card reward, and slots 2 and 3 buy or level up a pet, opening the buy-card panel for
 * newly gained items. A short message at the slot's position reports blocked, full-level or
 * unaffordable cases.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class EventMarketBuy : MonoBehaviour
{
    /// <summary>
    /// Cached in Start and used for every balance check and change below.
    /// </summary>
    IUserInfoService userInfoService;
    // Use this for initialization
    void Start()
    {
        userInfoService = ServiceFactory.SharedFactory.GetUserInfoService();
    }

    // Update is called once per frame
    void Update()
    {

    }

    void ActualEventMarketBuy()
    {
        //得到钱
        string eventMarkText = this.transform.GetChild(0).GetComponent<UILabel>().text;
        // The label must hold a plain integer; SetMarketItemData writes price.ToString(), which
        // has no separators.
        int eventMcount = int.Parse(eventMarkText);

        //得到按钮的位置
        int id = int.Parse(this.transform.parent.name);
        int x = id % 2;
        int y = id / 2;
        // Popup anchor for the slot's cell in the two-by-two grid: id 3 gives x = 1, y = 1 and a
        // position of (133, -90, 0).
        Vector3 pos = new Vector3(-133 + x * 266, 170 - y * 260, 0);
        // Below badge level 3, the two pet slots only show a message and nothing is spent.
        if (ServiceFactory.SharedFactory.GetBadgeService().GetBadgeLevel() < 3)
        {
            if (id == 2 || id == 3)
            {
                ConmonPop.passShowSimpleMessage(this, pos, "请先解锁宠物功能", true);
                return;
            }
        }

        if (userInfoService.GetEventCoinCount() >= eventMcount)
        {
            // Panel data shared by every branch that opens the buy-card panel: paid with coins,
            // with a fixed button index of 0.
            Hashtable data = new Hashtable();
            data.Add(MarketCardController.IS_COIN, true);
            data.Add(MarketCardController.COST_VALUE, eventMcount);
            data.Add(MarketCardController.BUTTON_INDEX, 0);

            //赛事货币足够
            userInfoService.AddEventCoinCount(-eventMcount);

            //得到当前购买类型奖励信息
            List<EventMarketGood> exchangeItems = ServiceFactory.SharedFactory.GetEventMarketService().GetExchangeItems();

            // The price is already deducted at this point. Slots 0 and 1 hold cards: the reward
            // for this slot's type code is collected once, and the panel is shown with the card's
            // character id.
            if (id == 0 || id == 1)
            {
                // The id is read from the component on the reward object shown under the row's
                // child 2.
                int characterID = transform.parent.GetChild(2).GetChild(1).GetComponent<CardBookSelfControl>().characterID;
                ServiceFactory.SharedFactory.GetRewardService().CollectReward(exchangeItems[id].type, 1);
                data.Add(MarketCardController.CARD_ID + 0, characterID);
                data.Add(MarketCardController.IS_PLAYER, true);
                data.Add(MarketCardController.IS_FROM_RECRUIT, false);
                int leftCount = ServiceFactory.SharedFactory.GetUserInfoService().GetFreeCoinCardCount();
                // The panel receives the free coin card count reduced by one.
                data.Add(MarketCardController.LEFT_FREE_COUNT, leftCount - 1);
                MarketPetController.PET_TYPE = false;
                NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_BUY_CARD_PANEL_SHOW, data);
            }
            else if (id == 2)
            {
                int petID = transform.parent.GetChild(2).GetChild(1).GetComponent<PetBookSelfControl>().PetID;
                Pet pet = ServiceFactory.SharedFactory.GetPetDataService().GetPet(petID);
                // An owned pet is levelled up in place and a message is shown. A pet already at
                // full level gets the price refunded, so the balance ends unchanged.
                if (pet.owned)
                {
                    if (ServiceFactory.SharedFactory.GetPetDataService().CanGoToNextLevel(petID))
                    {
                        ServiceFactory.SharedFactory.GetPetDataService().BuyTargetPet(petID);
                        ConmonPop.passShowSimpleMessage(this, pos, "你的" + pet.name + "已提升一级！", true);
                    }
                    else
                    {
                        userInfoService.AddEventCoinCount(eventMcount);
                        ConmonPop.passShowSimpleMessage(this, pos, "您的宠物已满级", true);
                    }
                }
                else
                {
                    // A pet not yet owned is bought and shown in the buy-card panel like a card,
                    // with IS_PLAYER set to false.
                    ServiceFactory.SharedFactory.GetPetDataService().BuyTargetPet(petID);
                    data.Add(MarketCardController.CARD_ID + 0, petID);
                    data.Add(MarketCardController.IS_PLAYER, false);
                    data.Add(MarketCardController.IS_FROM_RECRUIT, false);
                    int leftCount = ServiceFactory.SharedFactory.GetUserInfoService().GetFreeCoinCardCount();
                    data.Add(MarketCardController.LEFT_FREE_COUNT, leftCount - 1);
                    MarketPetController.PET_TYPE = false;
                    NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_BUY_CARD_PANEL_SHOW, data);
                }

            }
            else if (id == 3)
            {
                // Slot 3 repeats the slot 2 steps, reading its own pet id.
                int petID = transform.parent.GetChild(2).GetChild(1).GetComponent<PetBookSelfControl>().PetID;
                Pet pet = ServiceFactory.SharedFactory.GetPetDataService().GetPet(petID);
                if (pet.owned)
                {
                    if (ServiceFactory.SharedFactory.GetPetDataService().CanGoToNextLevel(petID))
                    {
                        ServiceFactory.SharedFactory.GetPetDataService().BuyTargetPet(petID);
                        ConmonPop.passShowSimpleMessage(this, pos, "你的" + pet.name + "已提升一级！", true);
                    }
                    else
                    {
                        userInfoService.AddEventCoinCount(eventMcount);
                        ConmonPop.passShowSimpleMessage(this, pos, "您的宠物已满级", true);
                    }

                }
                else
                {
                    ServiceFactory.SharedFactory.GetPetDataService().BuyTargetPet(petID);
                    data.Add(MarketCardController.CARD_ID + 0, petID);
                    data.Add(MarketCardController.IS_PLAYER, false);
                    data.Add(MarketCardController.IS_FROM_RECRUIT, false);
                    int leftCount = ServiceFactory.SharedFactory.GetUserInfoService().GetFreeCoinCardCount();
                    data.Add(MarketCardController.LEFT_FREE_COUNT, leftCount - 1);
                    MarketPetController.PET_TYPE = false;
                    NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_BUY_CARD_PANEL_SHOW, data);
                }
            }
        }
        else
        {
            ConmonPop.passShowSimpleMessage(this, pos, "赛事货币不足", true);
            // Climbs from the button through the row, the item list and the page to reach the
            // controller, then redraws the balance label.
            this.transform.parent.parent.parent.parent.GetComponent<EventMarketActiveController>().RefreshEventCoin();
        }
    }

}
