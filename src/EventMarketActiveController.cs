/*
 * Builds and refreshes the event market page when navigation notifications arrive. Start
 * subscribes to show and hide notifications for the EVENT_MARKET step. The show handler replaces
 * any existing page with a fresh prefab instance. InitializeData then caches the page's parts and
 * the services, and RefreshEventMarket fills the coin label and a two-by-two grid of exchange
 * rows. InitializeData must run after the page exists, because every lookup is by child index
 * under it, and RefreshEventCoin, RefreshEventMarket and SetMarketItemData all depend on the
 * fields it sets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventMarketActiveController : MonoBehaviour
{
    /// <summary>
    /// The instantiated page container. Its child 0 holds the rows, child 1 holds the coin label
    /// under its own child 0, and child 2 carries the particle effect.
    /// </summary>
    GameObject eventMarketController;
    GameObject exchangeItemList;

    IEventMarketService eventMarketService;
    IUserInfoService userInfoService;

    /// <summary>
    /// Layout of the exchange grid: the first row sits at initialPosition, Intervalx is the column
    /// step and IntervalY the downward row step.
    /// </summary>
    Vector3 initialPosition = new Vector3(-130, 122, 0);
    float IntervalY = 250;
    float Intervalx = 264;
    /// <summary>
    /// Width of one star sprite, used by RefreshStar both to space the stars and to center the
    /// whole row.
    /// </summary>
    float starImgW = 19;
    // Use this for initialization
    void Start()
    {
        // The handler names UiNavigationShowEVENT_MARKET and UiNavigationHideEVENT_MARKET below
        // mirror these two notification names.
        NotificationCenter.DefaultCenter.AddObserver(this, NavigationController.UI_NAVIGATION_SHOW + NavigationStep.EVENT_MARKET.ToString());
        NotificationCenter.DefaultCenter.AddObserver(this, NavigationController.UI_NAVIGATION_HIDE + NavigationStep.EVENT_MARKET.ToString());
    }

    void InitializeData()
    {
        eventMarketController = transform.GetChild(0).gameObject;
        // The effect is added only when no child of that name exists, so initializing again does
        // not stack copies.
        if (eventMarketController.transform.GetChild(2).FindChild("saishihuizhang") == null)
        {
            GameObject animation = (GameObject)GameObject.Instantiate(Resources.Load("particles/saishihuizhang"));
            animation.name = "saishihuizhang";
            animation.transform.parent = eventMarketController.transform.GetChild(2).transform;
            animation.transform.localScale = Vector3.one;
            animation.transform.localPosition = new Vector3(0.2502842f, 227.48f, -140.0099f);

        }

        exchangeItemList = eventMarketController.transform.GetChild(0).gameObject;

        eventMarketService = ServiceFactory.SharedFactory.GetEventMarketService();
        userInfoService = ServiceFactory.SharedFactory.GetUserInfoService();
    }
    public void UiNavigationShowEVENT_MARKET()
    {
        if (transform.childCount > 0)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                GameObject.Destroy(transform.GetChild(i).gameObject);
            }
            // Destroy only takes effect at the end of the frame, so the children are also
            // detached; otherwise GetChild(0) in InitializeData would still find the old page
            // instead of the new one.
            transform.DetachChildren();
        }
        GameObject Page = (GameObject.Instantiate(Resources.Load("PagePrefab/EventMarketPageContainer")) as GameObject);
        Page.transform.parent = this.transform;
        Page.transform.localScale = Vector3.one;
        Page.transform.localPosition = Vector3.zero;
        // Order matters: InitializeData reads the new page, and RefreshEventMarket needs the list
        // parent and services it caches.
        InitializeData();
        RefreshEventMarket();
    }
    public void UiNavigationHideEVENT_MARKET()
    {
        // Expects the page created by the show handler to be child 0.
        GameObject.Destroy(transform.GetChild(0).gameObject);
    }
    public void RefreshEventCoin()
    {
        int eventCoin = userInfoService.GetEventCoinCount();
        // The format adds group separators and prints zero as 0, so 1234567 becomes 1,234,567.
        eventMarketController.transform.GetChild(1).GetChild(0).GetComponent<UILabel>().text = String.Format("{0:#,0}", eventCoin);

    }

    /// <summary>
    /// Rebuilds a centered row of card.topStar stars under starObj. With 3 stars the total width is
    /// 57, so the first star sits at -19 and the others at 0 and 19.
    /// </summary>
    void RefreshStar(Card card, GameObject starObj)
    {

        for (int i = 0; i < starObj.transform.childCount; i++)
        {
            GameObject.Destroy(starObj.transform.GetChild(i).gameObject);
        }
        int count = card.topStar;
        float StartW = count * starImgW;
        float initialPos = -StartW / 2 + starImgW / 2;

        // A count of zero or less leaves starObj empty after the clearing loop.
        if (count > 0)
        {
            for (int i = 0; i < count; i++)
            {

                GameObject star = (GameObject)GameObject.Instantiate(Resources.Load("UI/Event/eventMarketStar"));
                star.name = i.ToString();
                star.transform.parent = starObj.transform;
                star.transform.localScale = Vector3.one;
                star.transform.localPosition = new Vector3(initialPos + i * starImgW, 0, 0);
            }
        }

    }

    /// <summary>
    /// Maps pet quality 1 to 4 onto the letters C, B, A and S and shows the matching sprite; any
    /// other value logs an error.
    /// </summary>
    void SetQuality(Pet pet, GameObject targetQuality)
    {

        string quality = null;
        if (pet.quality == 1)
        {
            quality = "C";
        }
        else if (pet.quality == 2)
        {
            quality = "B";
        }
        else if (pet.quality == 3)
        {
            quality = "A";
        }
        else if (pet.quality == 4)
        {
            quality = "S";
        }
        else
        {
            Debug.LogError(pet.quality + " Out of range");
        }

        targetQuality.transform.GetComponent<UISprite>().spriteName = "chongwutujian_" + quality;
    }

    public void RefreshEventMarket()
    {
        RefreshEventCoin();
        List<EventMarketGood> exchangeItems = ServiceFactory.SharedFactory.GetEventMarketService().GetExchangeItems();
        // Exactly four rows are built, so the service must return at least four goods.
        for (int i = 0; i < 4; i++)
        {
            //复制预设行
            GameObject exchangeItem = (GameObject.Instantiate(Resources.Load("UI/Event/EventMarketRow")) as GameObject);
            // Row names 0 to 3 are later parsed by EventMarketBuy to identify the slot.
            exchangeItem.name = i.ToString();
            exchangeItem.transform.parent = exchangeItemList.transform;
            // i % 2 picks the column and i / 2 the row, so i = 3 gives x = -130 + 264 = 134 and y
            // = 122 - 250 = -128.
            exchangeItem.transform.localPosition = new Vector3(initialPosition.x + (i % 2) * Intervalx, initialPosition.y - (i / 2) * IntervalY, initialPosition.z);
            exchangeItem.transform.localScale = Vector3.one;

            SetMarketItemData(exchangeItem, exchangeItems[i]);

        }
    }

    /// <summary>
    /// Fills one row: child 1's child 0 shows the price, child 2 receives the reward object and
    /// child 0 shows the item name.
    /// </summary>
    public void SetMarketItemData(GameObject marketItem, EventMarketGood data)
    {

        int price = data.price;
        marketItem.transform.GetChild(1).GetChild(0).GetComponent<UILabel>().text = price.ToString();

        // The first letter of the type code picks the category and the next three characters are
        // the id, so "c012" gives category c and id 12; the code needs at least four characters.
        // Letters other than c, b and p set only the price.
        string type = data.type[0].ToString();
        int id = int.Parse(data.type.Substring(1, 3));
        if (type == "c")
        {
            GameObject Reward = RewardService.GetRewardGameObject(data.type);
            Reward.transform.parent = marketItem.transform.GetChild(2);
            Reward.transform.localPosition = new Vector3(-1.6f, -11.0f, 0);
            Reward.transform.localScale = Vector3.one;
            Reward.transform.GetChild(0).gameObject.SetActive(false);

            marketItem.transform.GetChild(0).GetComponent<UILabel>().text = PlayerDataProvider.getPlayers()[id]["name"].ToString();
        }
        else if (type == "b")
        {
            GameObject Reward = RewardService.GetRewardGameObject(data.type);
            Reward.transform.parent = marketItem.transform.GetChild(2);
            Reward.transform.localPosition = new Vector3(0, 0, 0);
            Reward.transform.localScale = Vector3.one;
            Tail tailItem = ServiceFactory.SharedFactory.GetTailService().GetTail(id);
            // Tail goods show their image and name on the reward object's children 1 and 7 rather
            // than on the row's name label.
            Reward.transform.GetChild(1).GetComponent<UISprite>().spriteName = tailItem.image;
            Reward.transform.GetChild(7).GetComponent<UILabel>().text = tailItem.name;
        }
        else if (type == "p")
        {
            GameObject Reward = RewardService.GetRewardGameObject(data.type);
            Reward.transform.parent = marketItem.transform.GetChild(2);
            Reward.transform.localScale = new Vector3(1.33f, 1.33f, 1.33f);
            Reward.transform.localPosition = new Vector3(14.1f, -28.0f, 0);
            // Pet rewards are renamed to their id and scaled up by 1.33 to fit the slot.
            Reward.name = id.ToString();
            Reward.transform.GetChild(5).gameObject.SetActive(false);

            marketItem.transform.GetChild(0).GetComponent<UILabel>().text =
                ServiceFactory.SharedFactory.GetPetDataService().GetPet(id).name;
        }
    }
}
