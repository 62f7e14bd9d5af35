/*
 * Shows the challenge-success page. The last game's coin gain is credited after SetGetCoinInGame,
 * the panel opens, player control is switched off and a particle effect is added. PlayerPrefs are
 * flushed last so the saved data is written out.
 */
using UnityEngine;

public class InGameChallengeSucceedController : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		   NotificationCenter.DefaultCenter.AddObserver( this, NotificationConstant.INGAME_CHALLENGE_PAGE_SHOW );
		   NotificationCenter.DefaultCenter.AddObserver( this, NotificationConstant.INGAME_CHALLENGE_PAGE_HIDE );
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	public void InGameTaskSucceedPageShow()
	{
		
		Player.sharedPlayer().SetGetCoinInGame();
		
		int gainCoin = ServiceFactory.SharedFactory.GetUserInfoService().GetLastGameGainCion();
		ServiceFactory.SharedFactory.GetUserInfoService().AddCoinCount(gainCoin);
		transform.GetChild(0).gameObject.SetActive(true);
        Player.sharedPlayer().isControl = false;
		GameObject playingUI = GameObject.Find("PlayingUI");
		// Particle Instantiate
		GameObject effect = Instantiate(Resources.Load("particles/tiaozhanchenggong")) as GameObject;
        effect.transform.parent = transform.GetChild(0);
		effect.transform.localScale = Vector3.one;
		effect.transform.localPosition = Vector3.zero;

		// Mirror of the defeat page: when child 7's first child is active, sibling 8 is hidden.
		if(playingUI.transform.GetChild(0).GetChild(0).GetChild(7).GetChild(0).gameObject.activeSelf){
			playingUI.transform.GetChild(0).GetChild(0).GetChild(8).gameObject.SetActive(false);
		}

		PreviewLabs.PlayerPrefs.Flush();
	}

	public void InGameTaskSucceedPageHide()
	{
		transform.GetChild(0).gameObject.SetActive(false);
	}
}
