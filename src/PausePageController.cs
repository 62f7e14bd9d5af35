/*
 * Pause page with three buttons under panel child 0: return to game, back to menu, and a
 * confirmation group. Show opens the panel in its normal layout, BackComfirm swaps to the
 * confirmation group with that group's children 1 and 2 hidden, and ReturnPuse swaps back.
 */
using UnityEngine;

public class PausePageController : MonoBehaviour
{

	private GameObject returnGameBtn;
	private GameObject backToMenuBtn;
	private GameObject returnButtonBtn;
	// Use this for initialization
	void Start ()
	{
	   // Show and hide are driven by these notifications, and the button references below must be
	   // cached before either arrives.
	   NotificationCenter.DefaultCenter.AddObserver( this, NotificationConstant.INGAME_PAUSE_PAGE_SHOW );
	   NotificationCenter.DefaultCenter.AddObserver( this, NotificationConstant.INGAME_PAUSE_PAGE_HIDE );
	   returnGameBtn = transform.GetChild (0).GetChild(0).gameObject;
	   backToMenuBtn = transform.GetChild (0).GetChild(1).gameObject;
       returnButtonBtn = transform.GetChild (0).GetChild(2).gameObject;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	private void PausePageShow(){
		transform.GetChild(0).gameObject.SetActive(true);
		returnGameBtn.gameObject.SetActive(true);
		backToMenuBtn.gameObject.SetActive(true);
		returnButtonBtn.gameObject.SetActive(false);
	}

	private void PausePageHide(){
		transform.GetChild(0).gameObject.SetActive(false);
	}

	public void BackComfirm(){
		returnGameBtn.gameObject.SetActive(false);
		backToMenuBtn.gameObject.SetActive(false);
		returnButtonBtn.transform.GetChild(1).gameObject.SetActive(false);
		returnButtonBtn.transform.GetChild(2).gameObject.SetActive(false);
		returnButtonBtn.gameObject.SetActive(true);
	}

	public void ReturnPuse(){
		returnGameBtn.gameObject.SetActive(true);
		backToMenuBtn.gameObject.SetActive(true);
		returnButtonBtn.gameObject.SetActive(false);
	}
}
