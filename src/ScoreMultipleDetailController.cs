/*
 * Fills a panel that breaks the player's score multiplier into its parts: the base multiplier, one
 * row per lined-up card, the used pet and tail, pre-game skill descriptions and the badge. Start
 * caches the panel root (the first child) and the services, so it must run before
 * ScoreMultipleDetailShow. ScoreMultipleDetailShow counts a task KPI, activates the root and calls
 * RefreshScoreDetail. RefreshScoreDetail reads its values from services and writes them into
 * UILabels found by fixed child indices. It then lays the blocks out top to bottom, placing each
 * one relative to the block placed before it.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class ScoreMultipleDetailController : MonoBehaviour {
	
	/// <summary>
	/// Panel root; every lookup below indexes its children by position, so reordering the hierarchy
	/// breaks the panel.
	/// </summary>
	private GameObject scoreMultipleDetailController;
	
	private ICardService cardService;
	private ILineUpService lineupService;
	private ITailService tailService;
	private IGameDataService gameDataService;
	private IBadgeService badgeService;
	
	// Use this for initialization
	void Start () {
		NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_SCORE_MULTIPLE_DETAIL_SHOW);
		
		scoreMultipleDetailController = transform.GetChild(0).gameObject;
	    
		cardService = ServiceFactory.SharedFactory.GetCardService();
		lineupService = ServiceFactory.SharedFactory.GetLineUpService();
		tailService = ServiceFactory.SharedFactory.GetTailService(); 
		gameDataService = ServiceFactory.SharedFactory.GetGameDataService();
		badgeService = ServiceFactory.SharedFactory.GetBadgeService(); 
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void ScoreMultipleDetailHide()
	{
		 scoreMultipleDetailController.SetActive(false);
	}
	
	public void ScoreMultipleDetailShow()
	{
		
        // Counts one look at the score breakdown toward task progress each time the panel opens.
        ServiceFactory.SharedFactory.GetTaskService().OnKPIChanged(TaskService.TARGET_TYPE_LOOK_SCORE_ADDITION, 1);
		
		scoreMultipleDetailController.SetActive(true);
		
		RefreshScoreDetail();
	}

	private void RefreshScoreDetail() {
		
        // Base multiplier shown with one decimal, e.g. 2 becomes 2.0.
        scoreMultipleDetailController.transform.GetChild(2).GetChild(0).GetComponent<UILabel>().text = 
			UserInfoService.SharedUserInfoService.GetBaseScoreMultiplier().ToString("f1");
		
		// Each slot holds a card id, or -1 when empty; slot i maps to row child i of item.
		int[] lineup = lineupService.GetLineUp();
		
		JsonData characterArrayData = PlayerDataProvider.getPlayers();
		
		GameObject item = scoreMultipleDetailController.transform.GetChild(3).GetChild(0).gameObject;
		
		// Ends as one past the last filled slot, e.g. slots 0 and 1 filled give 2; stays 0 when no
		// slot is filled.
		int nextRow = 0;

		for(int i=0; i<lineup.Length; i++) {
			if(lineup[i] != -1) {
                nextRow = i + 1;
				item.transform.GetChild(i).gameObject.SetActive(true);
				
				Card card = cardService.GetCard(lineup[i]);
				int characterId = card.characterId;
				// The card's character id is used directly as an index into the player data array.
				JsonData character =  characterArrayData[characterId];
				item.transform.GetChild(i).GetChild(0).GetComponent<UILabel>().text =
					character["name"].ToString();
				
				// Depends on top star, level and character; shown as x followed by one decimal.
				float cardScoreMultipler =  ServiceFactory.SharedFactory.GetGameDataService().
					GetCardScoreMultiplier(card.topStar, card.level, card.characterId);
				
				item.transform.GetChild(i).GetChild(2).GetComponent<UILabel>().text = 
					"x" + cardScoreMultipler.ToString("f1");
			}
			else {
				// Only the first three rows are hidden when empty; an empty slot at index 3 or
				// more leaves its row as it was.
				if(i < 3)
					item.transform.GetChild(i).gameObject.SetActive(false);
			}
				 
		}
		
		GameObject petItem = scoreMultipleDetailController.transform.
			GetChild(3).GetChild(1).GetChild(0).gameObject;
		GameObject tailItem = scoreMultipleDetailController.transform.
			GetChild(3).GetChild(1).GetChild(1).gameObject;
		// When the last card sits above row 2, the pet and tail block moves up into the row after
		// it, nudged 8 units right. Example: cards in rows 0 and 1 put it where row 2 sits.
		if(nextRow < 3) {
			// World position is copied from the row first, then the local offset is added;
			// swapping the two lines would lose the offset. With no cards at all, nextRow is 0 and
			// the block lands on row 0.
			petItem.transform.parent.position = item.
				transform.GetChild(nextRow).transform.position ;
			
			petItem.transform.parent.localPosition += new Vector3(8, 0, 0);
 		}

        UILabel skillDescription = scoreMultipleDetailController.transform.GetChild(3).GetChild(1).GetChild(5).GetComponent<UILabel>();
        GameObject badgeAnchor = scoreMultipleDetailController.transform.GetChild(3).GetChild(1).GetChild(6).gameObject;

        // Null means no skill entries: the description is hidden and the badge uses the shorter
        // gap; an empty list still shows the label, with empty text.
        List<UIScroreAddData> list = ServiceFactory.SharedFactory.GetSkillService().GetPreGameScoreMultiplierDelta();

         

        Pet pet = ServiceFactory.SharedFactory.GetPetDataService().GetUsedPet();
        Tail tail = tailService.GetUsedTail();



        // Three vertical slots 36 units apart, shared by the pet row, the tail row and the skill
        // description.
        Vector3 skillDescriptionPosition1 = new Vector3(-8, -58, 0);
        Vector3 skillDescriptionPosition2 = new Vector3(-8, -94, 0);
        Vector3 skillDescriptionPosition3 = new Vector3(-8, -130, 0);
 

        if (list == null)
        {
            skillDescription.gameObject.SetActive(false);
        }
        else
        {
            skillDescription.gameObject.SetActive(true);
            string s = string.Empty;

            foreach (UIScroreAddData u in list)
            {
                s = s + u.skill.skillDescription + "\n";
            }
            skillDescription.text = s;
        }
        // With neither pet nor tail, both rows hide and the description takes the top slot; child
        // 2 is shown only if there are also no skills.
        if (pet == null && tail == null)
        {
            petItem.SetActive(false);
            tailItem.SetActive(false);
            skillDescription.gameObject.transform.localPosition = skillDescriptionPosition1;
            scoreMultipleDetailController.transform.GetChild(3).GetChild(1).GetChild(2).gameObject.SetActive(list == null);
        }
        else
        {
            scoreMultipleDetailController.transform.GetChild(3).GetChild(1).GetChild(2).gameObject.SetActive(false);
            if (pet != null)
            {
                petItem.SetActive(true);
                petItem.transform.GetChild(0).GetComponent<UILabel>().text = pet.name;


                float petScoreMultipler =
                    ServiceFactory.SharedFactory.GetGameDataService().GetPetScoreMultiplier(pet.quality, pet.level);

                petItem.transform.GetChild(2).GetComponent<UILabel>().text =
                    "x" + petScoreMultipler.ToString("f1");
            }
            else
            {
                petItem.SetActive(false);
            }

            if (tail != null)
            {
                tailItem.SetActive(true);
                tailItem.transform.GetChild(0).GetComponent<UILabel>().text = tail.name;
                UILabel label = tailItem.transform.GetChild(2).GetComponent<UILabel>();
                label.text = "x" + gameDataService.GetTailScoreMultiplyValue(tail.topLevel, tail.level).ToString("f1");

            }
            else
            {
                tailItem.SetActive(false);
            }

            // With exactly one of pet and tail, the hidden row's position does not matter, so both
            // go to slot 1 and the description drops to slot 2; with both present they take slots
            // 1 and 2 and the description takes slot 3.
            if (pet == null && tail != null || pet != null && tail == null)
            {
                skillDescription.gameObject.transform.localPosition = skillDescriptionPosition2;
                petItem.transform.localPosition = skillDescriptionPosition1;
                tailItem.transform.localPosition = skillDescriptionPosition1;
            }
            else
            {
                skillDescription.gameObject.transform.localPosition = skillDescriptionPosition3;
                petItem.transform.localPosition = skillDescriptionPosition1;
                tailItem.transform.localPosition = skillDescriptionPosition2;
            }
        }


        // Anchor sits 8 units right of the description and lower by 50 without skills, or by 35
        // plus 15 per skill; e.g. two skills with the description in slot 3 give (-8,-130)+(8,-65)
        // = (0,-195,0).
        if (list == null)
            badgeAnchor.transform.localPosition = skillDescription.transform.localPosition + new Vector3(8, -50, 0);
        else
            badgeAnchor.transform.localPosition = skillDescription.transform.localPosition + new Vector3(8, -35 - list.Count * 15, 0);

        #region PrizePanel的徽章
        GameObject rightBackPanel = scoreMultipleDetailController.transform.GetChild(3).GetChild(2).gameObject;
        // The badge panel takes the anchor's world position, so it follows whichever layout was
        // chosen above.
        rightBackPanel.transform.position = badgeAnchor.transform.position;
        int level = badgeService.GetBadgeLevel();
        // A level of 0 or below shows child 1 instead of the badge row; otherwise the name comes
        // from GetNextBadgeName(level - 1) and the multiplier from the level itself.
        if(level <= 0)
        {
            rightBackPanel.transform.GetChild(0).gameObject.SetActive(false);
            rightBackPanel.transform.GetChild(1).gameObject.SetActive(true);
        }else
        {
            rightBackPanel.transform.GetChild(0).gameObject.SetActive(true);
            rightBackPanel.transform.GetChild(1).gameObject.SetActive(false);
            rightBackPanel.transform.GetChild(0).GetChild(0).GetComponent<UILabel>().text = badgeService.GetNextBadgeName(level - 1);
            float badgeScoreMultiple = badgeService.GetBadgeScoreMultiple(level);
            rightBackPanel.transform.GetChild(0).GetChild(2).GetComponent<UILabel>().text = "x" + badgeScoreMultiple.ToString("f1");
        }
        #endregion

	}
}
