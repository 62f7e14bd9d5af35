/*
 * Shows the challenge-defeat page. SetGetCoinInGame runs before the last game's coin gain is read
 * and credited, and then the panel opens with its particle effect. The show and hide notifications
 * are registered in Start.
 */
using UnityEngine;

public class InGameChallengeDefeatController : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
        NotificationCenter.DefaultCenter.AddObserver( this, NotificationConstant.INGAME_CHALLENGE_DEFEAT_PAGE_SHOW );
		NotificationCenter.DefaultCenter.AddObserver( this, NotificationConstant.INGAME_CHALLENGE_DEFEAT_PAGE_HIDE );
	}
	
	public void InGameChallengeDefeatPageShow()
	{
		Player.sharedPlayer().SetGetCoinInGame();
		
		int gainCoin = ServiceFactory.SharedFactory.GetUserInfoService().GetLastGameGainCion();
		ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(gainCoin);
		transform.GetChild(0).gameObject.SetActive(true);
		GameObject playingUI = GameObject.Find("PlayingUI");
		// Particle Instantiate
		GameObject effect = Instantiate(Resources.Load("particles/tiaozhanshibai")) as GameObject;
		effect.transform.parent = transform.GetChild(0);
		effect.transform.localScale = Vector3.one;
		effect.transform.localPosition = Vector3.zero;

		// If the first child of child 8 in PlayingUI's inner container is active, child 7 is
		// hidden; the success page makes the opposite check.
		if(playingUI.transform.GetChild(0).GetChild(0).GetChild(8).GetChild(0).gameObject.activeSelf){
			playingUI.transform.GetChild(0).GetChild(0).GetChild(7).gameObject.SetActive(false);
		}

	}


	public void InGameChallengeDefeatPageHide()
	{
		transform.GetChild(0).gameObject.SetActive(false);
	}
}
