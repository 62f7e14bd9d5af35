/*
 * Turns reward type codes into display data, preview objects and granted items. A code is one
 * prefix letter plus digits: c goes to the card service, b to the tail service, p to the pet
 * service and t to tools or currencies; after c, b and p the digits are the target id.
 * GetRewardSprite maps t codes to a name and a sprite, and GetRewardGameObject builds a UI preview
 * from a prefab for c, b and p codes. CollectReward grants the reward through services obtained
 * from ServiceFactory. The component lives on a GameObject created on first access.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class RewardService : MonoBehaviour ,IRewardService{
	
	public RewardService ()
	{
	}
	private static RewardService _sharedInstance;

	public static IRewardService SharedRewardService {
		get {
			// Unity's bool conversion treats a destroyed component as false, so a new GameObject
			// and component are created if the old one was destroyed. DontDestroyOnLoad keeps the
			// object across scene loads.
			if (!_sharedInstance) {
				GameObject gObject = new GameObject("Default RewardService");
				DontDestroyOnLoad(gObject);
				_sharedInstance = gObject.AddComponent <RewardService>();
			}
			return _sharedInstance;
		}
	}
	/// <summary>
	/// Gets the reward sprite.  HARD 
	/// </summary>
	/// <returns>The reward sprite.</returns>
	/// <param name="rewardType">Reward type.</param>
	public static string[] GetRewardSprite(string rewardType,bool isTask)
	{
		// Index 0 receives the display name and index 1 the sprite name. Unlisted t codes, and all
		// codes that do not start with t, leave both entries null.
		string[] result = new string[2];
		
		// rewardType must be non-empty, because Substring(0, 1) throws on an empty string.
		if(rewardType.Substring(0,1).Equals("t"))
		{
			if(rewardType == "t000")
			{
				result[0] = "神秘盒子";
				result[1] =  "shenmihezi_icon";
			}else if(rewardType == "t001")
			{
				result[0] = "开局冲刺";
				result[1] =  "IconSkillStartRush";
			}else if(rewardType == "t002")
			{
				result[0] = "经验倍增";
				result[1] =  "jingyanbeizeng_icon";
			}else if(rewardType == "t003")
			{
				result[0] = "生命接力";
				result[1] =  "shengmingjieli_icon";
			}else if(rewardType == "t004")
			{
				result[0] = "深海磁石";
				result[1] =  "IconSkillMagnet";
			}else if(rewardType == "t005")
			{
				result[0] = "气泡护盾";
				result[1] =  "IconSkillShield";
			}else if(rewardType == "t006")
			{
				result[0] = "变大药水";
				result[1] =  "biandayaoshui_icon";
			}else if(rewardType == "t007")
			{
				result[0] = "双倍金币";
				result[1] =  "shuangbeijinbi_icon";
			}else if(rewardType == "t008")
			{
				result[0] = "金币";
				// For coins, diamonds and stamina, isTask selects a task-screen sprite instead of
				// the large icon.
				if(isTask)
				result[1] =  "renwu_jinbi";
				else
				result[1] =  "coinBIG";
			}else if(rewardType == "t009")
			{
				result[0] = "钻石";
				if(isTask)
				result[1] =  "haoyouyoujian_doublediamond";
				else
				result[1] =  "diamondBIG";
			}else if(rewardType == "t010")
			{
				result[0] = "体力";
				if(isTask)
				result[1] =  "haoyouyoujian_doublediamond";
				else
				result[1] =  "waterBIG";
			}else if(rewardType == "t011")
			{
				result[0] = "初级角色球";
				result[1] =  "jueseqiu_diji";
			}else if(rewardType == "t012")
			{
				result[0] = "高级角色球";
				result[1] =  "jueseqiu_gaoji";
			}else if(rewardType == "t013")
			{
				result[0] = "初级宠物蛋";
				result[1] =  "chongwu_chuji";
			}else if(rewardType == "t014")
			{
				result[0] = "高级宠物蛋";
				result[1] =  "chongwu_gaoji";
			}else if(rewardType == "t017")
			{
				result[0] = "赛事货币";
				result[1] =  "saishishangcheng_saishihuobi";
			}
		}
		
		return result;
	}
	
	public static GameObject  GetRewardGameObject(string rewardType)
	{
		// The digits after the prefix pick the card to show; e.g. c12 refreshes the book with card
		// 12. Child 6 is removed and clicks are disabled, so the book is display only.
		if(rewardType.Substring(0,1).Equals("c"))
		{
			// The returned instance is a new scene object, and the caller owns it.
			GameObject mCardBook = (GameObject)Instantiate(Resources.Load("UI/Player/PlayerCardBook"));
			Destroy(mCardBook.transform.GetChild(6).gameObject);
			CardBookSelfControl mBase = mCardBook.GetComponent<CardBookSelfControl>();
			mBase.isCanClick = false;
			mBase.RefreshBookData(int.Parse(rewardType.Remove(0,1)), true);
			
			return mCardBook;
		
		}
		if(rewardType.Substring(0,1).Equals("b"))
		{
			// The tail prefab's collider, drag, button and UI item components are stripped so the
			// preview cannot be dragged or pressed. Child 7 is then shown as the name label.
			GameObject mTailcotainer = (GameObject)Instantiate(Resources.Load("UI/Tail/TailContainer"));
			Destroy(mTailcotainer.GetComponent<BoxCollider>());
			Destroy(mTailcotainer.GetComponent<UIDragScrollView>());
			Destroy(mTailcotainer.GetComponent<MyButton>());
			Destroy(mTailcotainer.GetComponent<TailContainerButton>());
			Destroy(mTailcotainer.GetComponent<tk2dUIItem>());
			// Destroy is deferred to the end of the frame, so GetChild(7) below still finds the
			// same child as before this removal.
			Destroy(mTailcotainer.transform.GetChild(5).gameObject);
			mTailcotainer.transform.GetChild(7).gameObject.SetActive(true);
			// Child 1 holds the tail sprite and child 7 the name. Each code is a separate check,
			// and an unlisted b code keeps the prefab's defaults.
			if(rewardType.Equals("b000"))
			{
				mTailcotainer.transform.GetChild(1).GetComponent<UISprite>().spriteName = "paopao_laji";
				mTailcotainer.transform.GetChild(7).GetComponent<UILabel>().text = "透明泡泡";
			}
			if(rewardType.Equals("b001"))
			{
				mTailcotainer.transform.GetChild(1).GetComponent<UISprite>().spriteName = "paopao_yinfu";
				mTailcotainer.transform.GetChild(7).GetComponent<UILabel>().text = "电音泡泡";
			}
			if(rewardType.Equals("b002"))
			{
				mTailcotainer.transform.GetChild(1).GetComponent<UISprite>().spriteName = "paopao_zuanshijinbi";
				mTailcotainer.transform.GetChild(7).GetComponent<UILabel>().text = "土豪泡泡";
			}
			if(rewardType.Equals("b003"))
			{
				mTailcotainer.transform.GetChild(1).GetComponent<UISprite>().spriteName = "paopao_caihong";
				mTailcotainer.transform.GetChild(7).GetComponent<UILabel>().text = "仙尘泡泡";
			}
			if(rewardType.Equals("b004"))
			{
				mTailcotainer.transform.GetChild(1).GetComponent<UISprite>().spriteName = "paopao_shuiguo";
				mTailcotainer.transform.GetChild(7).GetComponent<UILabel>().text = "夏日泡泡";
			}
			if(rewardType.Equals("b005"))
			{
				mTailcotainer.transform.GetChild(1).GetComponent<UISprite>().spriteName = "paopao_hudie";
				mTailcotainer.transform.GetChild(7).GetComponent<UILabel>().text = "蝶舞泡泡";
			}
			if(rewardType.Equals("b006"))
			{
				mTailcotainer.transform.GetChild(1).GetComponent<UISprite>().spriteName = "paopao_shandian";
				mTailcotainer.transform.GetChild(7).GetComponent<UILabel>().text = "光电泡泡";
			}
			if(rewardType.Equals("b007"))
			{
				mTailcotainer.transform.GetChild(1).GetComponent<UISprite>().spriteName = "paopao_duolazi";
				mTailcotainer.transform.GetChild(7).GetComponent<UILabel>().text = "糖果泡泡";
			}
			if(rewardType.Equals("b008"))
			{
				mTailcotainer.transform.GetChild(1).GetComponent<UISprite>().spriteName = "paopao_xuehua";
				mTailcotainer.transform.GetChild(7).GetComponent<UILabel>().text = "冰雪泡泡";
			}
			if(rewardType.Equals("b009"))
			{
				mTailcotainer.transform.GetChild(1).GetComponent<UISprite>().spriteName = "paopao_chibang";
				mTailcotainer.transform.GetChild(7).GetComponent<UILabel>().text = "心恋泡泡";
			}
			if(rewardType.Equals("b010"))
			{
				mTailcotainer.transform.GetChild(1).GetComponent<UISprite>().spriteName = "paopao_huojianpao";
				mTailcotainer.transform.GetChild(7).GetComponent<UILabel>().text = "战争泡泡";
			}
			if(rewardType.Equals("b011"))
			{
				mTailcotainer.transform.GetChild(1).GetComponent<UISprite>().spriteName = "paopao_xin";
				mTailcotainer.transform.GetChild(7).GetComponent<UILabel>().text = "少女泡泡";
			}
			if(rewardType.Equals("b012"))
			{
				mTailcotainer.transform.GetChild(1).GetComponent<UISprite>().spriteName = "paopao_xuanfeng";
				mTailcotainer.transform.GetChild(7).GetComponent<UILabel>().text = "飓风泡泡";
			}
			if(rewardType.Equals("b013"))
			{
				mTailcotainer.transform.GetChild(1).GetComponent<UISprite>().spriteName = "paopao_caiyun";
				mTailcotainer.transform.GetChild(7).GetComponent<UILabel>().text = "繁花泡泡";
			}
			if(rewardType.Equals("b014"))
			{
				mTailcotainer.transform.GetChild(1).GetComponent<UISprite>().spriteName = "paopao_fengye";
				mTailcotainer.transform.GetChild(7).GetComponent<UILabel>().text = "秋意泡泡";
			}
			if(rewardType.Equals("b015"))
			{
				mTailcotainer.transform.GetChild(1).GetComponent<UISprite>().spriteName = "paopao_jindouyun";
				mTailcotainer.transform.GetChild(7).GetComponent<UILabel>().text = "筋斗云泡泡";
			}
			return mTailcotainer;
		
		}
		
		if(rewardType.Substring(0,1).Equals("p"))
		{
			// Same as the card branch, but with the pet book prefab and its own refresh call.
			GameObject mCardBook = (GameObject)Instantiate(Resources.Load("UI/Pet/PetCardBook"));
			Destroy(mCardBook.transform.GetChild(6).gameObject);
			PetBookSelfControl mBase = mCardBook.GetComponent<PetBookSelfControl>();
			mBase.isCanClick = false;
			mBase.RefreshBookData(int.Parse(rewardType.Remove(0,1)));
			
			return mCardBook;
		}
		// Any other prefix, including t, gets no preview object.
		return null;
	}
	
	/// <summary>
	/// Returns the card service result only for c codes; every other code returns -1 after its
	/// grant.
	/// </summary>
	public int CollectReward(string rewardType, int rewardCount)
	{
		if(rewardType.Substring(0,1).Equals("c"))
		{
			// The card id indexes the player JSON to read its topStar. The game data service turns
			// that value into the starting level and star of the created card.
			int target = int.Parse(rewardType.Remove(0,1));
			
			JsonData players = PlayerDataProvider.getPlayers ();
			int topStar = int.Parse(players [target] ["topStar"].ToString());
			return ServiceFactory.SharedFactory.GetCardService().CreateTargetCard(target,
				                                                                 ServiceFactory.SharedFactory.GetGameDataService().GetStartLevelForStar(topStar),
				                                                                 ServiceFactory.SharedFactory.GetGameDataService().GetStartStarForStar(topStar));
		}
		
		// This chain is separate from the c branch, which has already returned. Any code not
		// starting with b or p falls through to the t comparisons, and an unmatched code grants
		// nothing.
		if(rewardType.Substring(0,1).Equals("b"))
		{
			int target = int.Parse(rewardType.Remove(0,1));
			// The tail service receives the numeric id; e.g. b003 gives tail 3.
			ServiceFactory.SharedFactory.GetTailService().GiveTail(target);
		}
		else if(rewardType.Substring(0,1).Equals("p"))
		{
			int target = int.Parse(rewardType.Remove(0,1));
			// In PetService, BuyTargetPet upgrades a pet that is already owned instead of marking
			// it owned again.
			ServiceFactory.SharedFactory.GetPetDataService().BuyTargetPet(target);
		}else
		{
			if(rewardType == "t000")
			{
				// t000 logs an error instead of granting anything.
				Debug.LogError("神秘盒子不能得到神秘盒子");
			}else if(rewardType == "t001")
			{
				ServiceFactory.SharedFactory.GetToolService().AddToolCount(TOOL_TYPE.DIE_RUSH, rewardCount);
			}else if(rewardType == "t002")
			{
				ServiceFactory.SharedFactory.GetToolService().AddToolCount(TOOL_TYPE.SCORE_MULTIPLIER_UP, rewardCount);
			}else if(rewardType == "t003")
			{
				ServiceFactory.SharedFactory.GetToolService().AddToolCount(TOOL_TYPE.LIFE_RELAY, rewardCount);
			}else if(rewardType == "t004")
			{
				ServiceFactory.SharedFactory.GetToolService().AddToolCount(TOOL_TYPE.MAGNET, rewardCount);
			}else if(rewardType == "t005")
			{
				ServiceFactory.SharedFactory.GetToolService().AddToolCount(TOOL_TYPE.SHIELD, rewardCount);
			}else if(rewardType == "t006")
			{
				ServiceFactory.SharedFactory.GetToolService().AddToolCount(TOOL_TYPE.ENLARGE, rewardCount);
			}else if(rewardType == "t007")
			{
				ServiceFactory.SharedFactory.GetToolService().AddToolCount(TOOL_TYPE.DOULE_COIN, rewardCount);
			}else if(rewardType == "t008")
			{
				// Coin, diamond and stamina grants post a notification so the UI refreshes the
				// shown count; the other t grants post none.
				ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(rewardCount);
				NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_REFRESH_COIN_COUNT);
			}else if(rewardType == "t009")
			{
				ServiceFactory.SharedFactory.GetUserInfoService().AddDiamondCount(rewardCount);
				NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_REFRESH_DIAMOND_COUNT);
			}else if(rewardType == "t010")
			{
				ServiceFactory.SharedFactory.GetUserInfoService().AddStrengthCount(rewardCount,true);
				NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_REFRESH_STAMINA_COUNT);
			}else if(rewardType == "t011")
			{
				ServiceFactory.SharedFactory.GetUserInfoService().AddFreeCoinCardCount(rewardCount,true);
			}else if(rewardType == "t012")
			{
				ServiceFactory.SharedFactory.GetUserInfoService().AddFreeDiamondCardCount(rewardCount,true);
			}else if(rewardType == "t013")
			{
				ServiceFactory.SharedFactory.GetUserInfoService().AddFreeCoinPetCount(rewardCount,true);
			}else if(rewardType == "t014")
			{
				ServiceFactory.SharedFactory.GetUserInfoService().AddFreeDiamondPetCount(rewardCount,true);
			}else if(rewardType == "t017")
			{
				ServiceFactory.SharedFactory.GetUserInfoService().AddEventCoinCount(rewardCount);
			}else if(rewardType == "t100")
			{
				ServiceFactory.SharedFactory.GetToolService().AddToolCount(TOOL_TYPE.PET_ADDITION, rewardCount);
			}else if(rewardType == "t101")
			{
				ServiceFactory.SharedFactory.GetToolService().AddToolCount(TOOL_TYPE.TAIL_ADDITION, rewardCount);
			}
		}
		
		return -1;
	}
}
