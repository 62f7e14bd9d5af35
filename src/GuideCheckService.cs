/*
 * Decides during the tutorial guide whether a GameObject the player touched is allowed, returning
 * true only when it matches the current guide index and step. Index, step and guide length come
 * from the guide service, fetched through ServiceFactory on every call, so the answer follows the
 * guide's current state. Each listed index whitelists object names per step, and anything
 * unmatched falls through to false.
 */
using UnityEngine;

public class GuideCheckService : IGuideCheckService {
	public GuideCheckService(){
		
	}
	/// <summary>
	/// Matching is by GameObject name, so any object that shares an allowed name passes.
	/// </summary>
	public bool GuideCheckIsTrue(GameObject obj){
		IGuideService guideService = ServiceFactory.SharedFactory.GetGuideService();
		int guideIndex = guideService.GetGuideIndex();
		int step = guideService.GetGuideStep();
		int guideLength = guideService.GetGuideLength();
		
		// Index -1 restricts nothing.
		if(guideIndex == -1) return true;
		
		switch(guideIndex){
		case 0:
			if(step == 0 && obj.name == "StartButtom") return true;
			if(step == 1 && obj.name == "0-StartButtom(normal)") return true;
			break;
		case 1:
			if(step == 0 && obj.name == "EverThingIsRunBecauseInGame") return true;
			if(step == 1 && obj.name == "EverThingIsRunBecauseInGame") return true;
			if(step == 2 && obj.name == "EverThingIsRunBecauseInGame") return true;
			if(step == 3 && obj.name == "0-SaveData") return true;
			if(step == 4 && obj.name == "0-GoOn") return true;
			break;
		case 2:
			if(step == 0 && obj.name == "BigBooKClick") return true;
			break;
		case 3:
			if(step == 0 && obj.name == "2-TaskBookButton") return true;
			if(step == 1 && obj.name == "2-GoToDoButton") return true;
			if(step == 2 && obj.name == "0-StartButtom(normal)") return true;
			if(step == 3 && obj.name == "EverThingIsRunBecauseInGame") return true;
			if(step == 4 && obj.name == "DataRecord") return true;
			if(step == 5 && obj.name == "0-GoOn") return true;
			if(step == 6 && obj.name == "2-TaskBookButton") return true;
			if(step == 7 && obj.name == "3-GetRewardButton") return true;
			if(step == 8 && obj.name == "ensure") return true;
			break;
		case 4:
			if(step == 0 && obj.name == "2-GoToDoButton") return true;
			if(step == 1 && obj.name == "5_Use") return true;
			if(step == 2 && obj.name == "Return") return true;
			if(step == 3 && obj.name == "2-TaskBookButton") return true;
			if(step == 4 && obj.name == "3-GetRewardButton") return true;
			if(step == 5 && obj.name == "ensure") return true;
			break;
		case 5:
			if(step == 0 && obj.name == "2-GoToDoButton") return true;
			if(step == 1 && obj.name == "0-StartButtom(normal)") return true;
			if(step == 2 && obj.name == "EverThingIsRunBecauseInGame") return true;
			if(step == 3 && obj.name == "DataRecord") return true;
			if(step == 4 && obj.name == "0-GoOn") return true;
			if(step == 5 && obj.name == "2-TaskBookButton") return true;
			if(step == 6 && obj.name == "3-GetRewardButton") return true;
			if(step == 7 && obj.name == "ensure") return true;
			break;
		case 6:
			if(step == 0 && obj.name == "2-GoToDoButton") return true;
			if(step == 1 && obj.name == "0_CoinOnce") return true;
			if(step == 2 && obj.name == "3-ensure") return true;
			if(step == 3 && obj.name == "Return") return true;
			if(step == 4 && obj.name == "0") return true;
			if(step == 5 && obj.name == "10-Select") return true;
			if(step == 6 && obj.name == "2-TaskBookButton") return true;
			if(step == 7 && obj.name == "3-GetRewardButton") return true;
			if(step == 8 && obj.name == "ensure") return true;
			break;
		case 7:
			if(step == 0 && obj.name == "2-GoToDoButton") return true;
			if(step == 1 && obj.name == "0-StartButtom(normal)") return true;
			if(step == 2 && obj.name == "EverThingIsRunBecauseInGame") return true;
			if(step == 3 && obj.name == "SaveData") return true;
			if(step == 4 && obj.name == "0-GoOn") return true;
			if(step == 5 && obj.name == "2-TaskBookButton") return true;
			if(step == 6 && obj.name == "3-GetRewardButton") return true;
			if(step == 7 && obj.name == "ensure") return true;
			break;
		case 8:
			if(step == 0 && obj.name == "2-GoToDoButton") return true;
			if(step == 1 && obj.name == "0") return true;
			if(step == 2 && obj.name == "0_Update") return true;
			if(step == 3 && obj.name == "4") return true;
			if(step == 4 && obj.name == "1_confirm") return true;
			if(step == 5 && obj.name == "Return") return true;
			if(step == 6 && obj.name == "2-TaskBookButton") return true;
			if(step == 7 && obj.name == "3-GetRewardButton") return true;
			if((step == 8 || step == 9) && obj.name == "ensure") return true;
			break;
		case 9:
			if(step == 0 && obj.name == "2-GoToDoButton") return true;
			if(step == 1 && obj.name == "0") return true;
			if(step == 2 && obj.name == "1_Evalution") return true;
			if(step == 3 && obj.name == "-1") return true;
			if(step == 4 && obj.name == "13-EvolutionSelect") return true;
			if(step == 5 && obj.name == "Confirm") return true;
			if(step == 6 && obj.name == "Return") return true;
			if(step == 7 && obj.name == "2-TaskBookButton") return true;
			if(step == 8 && obj.name == "3-GetRewardButton") return true;
			if((step == 9 || step == 10) && obj.name == "ensure") return true;
			break;
		case 10:
			if(step == 0 && obj.name == "Return") return true;
			if(step == 1 && obj.name == "0") return true;
			if(step == 2 && obj.name == "10-Select") return true;
			if(step == 3 && obj.name == "ensure") return true;
			if(step == 4 && obj.name == "2-BadgeButton") return true;
			if(step == 5 && obj.name == "GoToChallange") return true;
			// One check covers three consecutive steps, 6 through 8.
			if(step >= 6 && step <= 8 && obj.name == "EverThingIsRunBecauseInGame") return true;
			if(step == 9 && obj.name == "ReturnUI") return true;
			if(step == 10 && obj.name == "3_ensure") return true;
			if(step == 11 && obj.name == "2-ConfirmButton") return true;
			if(step == 12 && obj.name == "1") return true;
			if(step == 13 && obj.name == "10-Select") return true;
			// Step 14 accepts any object, and obj.name is not read at this step because every
			// earlier condition fails on its step test first.
			if(step == 14) return true;
			break;
		case 11:
			// Because of the grouping, ReturnUI passes at every step of this guide, while
			// GoToChallange passes only at steps 0 and 1.
			if((step == 0 && obj.name == "GoToChallange") || obj.name == "ReturnUI") return true;
			if(step == 1 && obj.name == "GoToChallange") return true;
			if(step >= 2 && step <= 4 && obj.name == "EverThingIsRunBecauseInGame") return true;
			break;
		case 12:
			if(step == 0 && (obj.name == "ensure" || obj.name == "Close")) return true;
			if(step == 1 && obj.name == "EventButtom") return true;
			// The parent's name is read only after the object name matches, because &&
			// short-circuits; a matching object without a parent would throw.
			if(step == 2 && obj.name == "9-button" && obj.transform.parent.name == "1") return true;
			if(step == 3 && obj.name == "2_All") return true;
			if(step >= 4 && step <= 6 && obj.name == "StartButtom") return true;
			if((step == 7 || step == 8) && obj.name == "EverThingIsRunBecauseInGame") return true;
			if((step == 9 || step == 10) && obj.name == "0-GoOn") return true;
			if(step == 11) return true;
			break;
		// Index 14 accepts any object at any step; index 13 has no case and goes to default.
		case 14:
			return true;
		case 15:
			if(step == 0 && obj.name == "3-ensure") return true;
			if(step == 1 && obj.name == "PetButtom") return true;
			if(step == 2 && obj.name == "9_EquipButton") return true;
			if(step == 3 && obj.name == "14-BuyButton") return true;
			if(step == 4) return true;
			break;
		case 16:
			if(step == 0 && obj.name == "3--Upgrade") return true;
			break;
		case 17:
			if(step == 0 && obj.name == "2-EventMatketButton") return true;
			break;
		case 18:
			if(step == 0 && obj.name == "8-UpgradeButton" && obj.transform.parent.name == "0") return true;
			break;
		// Reached for index 13, indexes above 18 and any other unlisted value, with rules relative
		// to guideLength. For example, with length 22, index 21 allows the task book and then the
		// reward button, 20 allows only the task book at step 0, and 19 allows anything. An index
		// with its own case above never reaches here.
		default:
			if(guideIndex == guideLength - 1){
				if(step == 0 && obj.name == "2-TaskBookButton") return true;
				if(step == 1 && obj.name == "3-GetRewardButton") return true;
			}
			else if(guideIndex == guideLength - 2){
				if(step == 0 && obj.name == "2-TaskBookButton") return true;
			}
			else if(guideIndex == guideLength - 3){
				return true;
			}
			break;
		}
		
		// Anything not matched for the current index and step is blocked.
		return false;
	}
	
	private void MissionComplete(){
	}
	
}
