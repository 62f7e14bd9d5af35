/*
 * Turns a tk2d UI item into a button by polling input: each frame Update reads the first touch and
 * the left mouse button, raycasts through tk2dUIManager and compares the hit with uiItem.
 * BeginTouch shows the click effect and the pressed look. EndTouch restores the normal look and,
 * if the release lands on the same item, sends onClickName to target. While a tutorial guide runs,
 * guide services decide which presses count, and a permitted click advances the guide.
 */
using System;
using System.Collections;
using UnityEngine;

public class MyButton : MonoBehaviour
{
	/// <summary>
	/// Static, so setting it stops input handling in every button at once.
	/// </summary>
	public static bool isFreeze = false;
	
	public tk2dUIItem uiItem;
	private tk2dBaseSprite sprite;
	
	public string spriteName;
	public string spritePressedName;
	
	private bool isTouching;
	
	public GameObject target;
	public string onClickName;
	
	public GameObject pressed;
	public GameObject unPressed;	

	private Vector3 touchPosition;

	public bool isHavePictureChange = false;
	
	void Awake()
	{
		if(uiItem == null)
		{
			uiItem = GetComponent<tk2dUIItem>();
			
			if(uiItem == null)
			{
				Debug.LogError("No UI Item!!!!!!!!!");
			}
		}
		
		// Scales the first child of the pressed object to 1.1 so the pressed state looks larger.
		if(pressed != null)
		{
			pressed.transform.GetChild(0).localScale = new Vector3(1.1f,1.1f,1.1f);
		}
		
		
		sprite = GetComponent<tk2dBaseSprite>();
		
		if(sprite != null)
		{
			// Returning here also skips the target default below, so with a sprite and this flag,
			// target stays as assigned.
			if(isHavePictureChange)
			{
				return;
			}
			
			if(spriteName == null || spriteName.Trim().Length == 0)
			{
				// Empty names fall back to the sprite shown at load; for "Play" the pressed name
				// becomes "PlayPress".
				spriteName = sprite.CurrentSprite.name;
			}

			if(spritePressedName == null || spritePressedName.Trim().Length == 0)
			{
				spritePressedName = spriteName + "Press";
			}
		}
		
		
		if(target == null)
		{
			target = this.gameObject;
		}
		
		if(onClickName.Length == 0)
		{
			if(isHavePictureChange)
			{
				return;
			}
			Debug.LogWarning("ThisName = '"+gameObject.name+"'  :   My Button OnClick No Method!!!!!");
		}
	}
	
	private void ButtonDown()
	{
		sprite = GetComponent<tk2dBaseSprite>();
		
		if (sprite != null)
		{
			// Writes spriteId only when it differs, since Update calls this every frame while the
			// button is held.
			int pressedSpriteId = sprite.GetSpriteIdByName(spritePressedName);
			if (sprite.spriteId != pressedSpriteId) {
				Debug.Log("Set to pressed");
				sprite.spriteId = pressedSpriteId;
			}
		}
		else
		{
			if(isHavePictureChange)
			{
				return;
			}
			else
			{
				// Without a sprite, pressed and unPressed must both be assigned unless
				// isHavePictureChange is set.
				pressed.SetActive(true);
				unPressed.SetActive(false);
			}
		}
		
		
	}
	
	private void ButtonUp()
	{
		
		sprite = GetComponent<tk2dBaseSprite>();
		
		if (sprite != null)
		{
			int unPressedSpriteId = sprite.GetSpriteIdByName(spriteName);
			if (sprite.spriteId != unPressedSpriteId) {
				Debug.Log("Set to unpressed");
				sprite.spriteId = unPressedSpriteId;
			}

		}
		else
		{
			if(isHavePictureChange)
			{
				return;
			}
			else
			{
				pressed.SetActive(false);
				unPressed.SetActive(true);
			}
		}
		
		

	}
	
	
	private bool GuideSpecialCheckisFail()
	{
		bool isError = false;
		// True while a guide is running (index not -1) and this object's name is not among the
		// exempt names listed.
		if(ServiceFactory.SharedFactory.GetGuideService().GetGuideIndex() != -1 && this.name != "1-ConversationContioner" && this.name !="1_DieRushController "&& this.name !="0_ToolRebirthController"  &&this.name !="PlayingPause"    && this.name !="1_DiamondRebirthController"  &&this.name !="7-hide" && this.name !="Icon" && this.name !="1_Icon" && this.name !="ReturnGame" && this.name !="BackToMenu" )       
		{
			Debug.Log("新手引导不要乱求点 "+"Index="+ServiceFactory.SharedFactory.GetGuideService().GetGuideIndex() +" Step=" + ServiceFactory.SharedFactory.GetGuideService().GetGuideStep() + " YouClickedButtonName="+this.name);
			isError = true;
		}
	return isError;
	}
	
	private void BeginTouch()
	{	

		if(GuideSpecialCheckisFail())
		{
			// Runs once on every disallowed press during the tutorial, so taps on the named buttons
			// feed the cheat list.
			Cheats(this.name);
			// A blocked press still proceeds if the guide check service accepts this object.
			if(!ServiceFactory.SharedFactory.GetGuideCheckService().GuideCheckIsTrue(this.gameObject))
			{
				return;
			}
		}
			
		Hashtable data = new Hashtable();
		data[ScreenTouchEffect.POSITION_KEY] = touchPosition;
		NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_SHOW_CLICK_EFFECT, data);
			
		isTouching = true;
			
		ButtonDown();
	}

	private void EndTouch(Vector3 position, bool shouldClick = true)
	{
		// The release is ignored only when the guide check rejects this object and it is not
		// exempt; isTouching then stays set.
		if(!ServiceFactory.SharedFactory.GetGuideCheckService().GuideCheckIsTrue(this.gameObject))
		{
			if(GuideSpecialCheckisFail())
			{
				Debug.Log("新手引导不要乱求点");
				return;
			}
		}
		
		isTouching = false;
			
		ButtonUp();
			
		tk2dUIItem hitUIItem = tk2dUIManager.Instance.RaycastForUIItem(position);

		// shouldClick is false when a scroll view takes over, ending the press without a click.
		if (uiItem == hitUIItem && shouldClick) {
			
			if(GuideSpecialCheckisFail())
			{
				Debug.Log("Click this~~~~~~~~~~~~~~~~~~~");
				Debug.Log("stepIndex="+ServiceFactory.SharedFactory.GetGuideService().GetGuideIndex());
				// A permitted guided click moves to the next step, hides the finger page and, if a
				// guide is still running, restarts the finger.
				ServiceFactory.SharedFactory.GetGuideService().SetGuideStepToNext();
				NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_HIDE_GUIDE_FINGER_PAGE);
				
				if(ServiceFactory.SharedFactory.GetGuideService().GetGuideIndex() != -1)
				{
					NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_START_MOVE_FINGER);
				}
				
			}
			DoSendMessage(onClickName);
		}
	}

	private bool IsScrollViewDragging(){
		foreach (UIScrollView scrollView in ScrollViewContainer.scrollViews){
			if (scrollView.isDragging){
				return true;
			}
		}
		return false;
	}
	
	void Update()
	{
		if (isFreeze) {
			return ;
		}

		// Scrolling that starts over a button cancels its press instead of clicking it.
		if (isTouching && IsScrollViewDragging()) {
			EndTouch(Input.mousePosition, false);
		}
		
		//iPhone
		if (Input.touchCount > 0)
		{
			
			Touch touch = Input.GetTouch(0);
			
			switch(touch.phase)
			{
			// Touch Began only records touchPosition; BeginTouch is reached through the mouse
			// branch below.
			case TouchPhase.Began:
					if (!isTouching) {
						tk2dUIItem hitUIItem = tk2dUIManager.Instance.RaycastForUIItem(touch.position);
						
						if (uiItem == hitUIItem) {
							touchPosition = touch.position;
						}
					}
				break;
				
			case TouchPhase.Ended:
				if (isTouching)
					EndTouch(touch.position);
				break;
				
			case TouchPhase.Canceled:
				if (isTouching)
					EndTouch(touch.position);
				break;
			}
		}

		//Windows USB
		if (Input.GetMouseButtonDown(0))
		{
			tk2dUIItem hitUIItem = tk2dUIManager.Instance.RaycastForUIItem(Input.mousePosition);
			

			if (uiItem == hitUIItem) {
				touchPosition = Input.mousePosition;
				BeginTouch();
			}
			
		}
		if (Input.GetMouseButtonUp(0))
		{
			if (isTouching)
				EndTouch(Input.mousePosition);
		}
		
		// While held, the look follows the pointer: pressed over this item, normal once it slides
		// off.
		if (isTouching) {
			tk2dUIItem hitUIItem = tk2dUIManager.Instance.RaycastForUIItem(Input.mousePosition);

			if (uiItem == hitUIItem)
			{
				ButtonDown();
			}
			else if (hitUIItem != uiItem)
			{
				ButtonUp();
			}
		}
	}



	private void DoSendMessage(string methodName)
	{

		if (target != null && methodName.Length > 0)
		{
			// RequireReceiver makes Unity log an error if target has no such method; the button is
			// passed as the argument.
			target.SendMessage(methodName, this, SendMessageOptions.RequireReceiver);
		}
	}



	public void Test()
	{
		Debug.Log ("hello");
	}

	void Cheats (string str)
	{
		// Two button names each add a cheat entry; the start button clears
		// GeneralControler.cheatsList.
		if (str == "EventButtom") {
			GeneralControler.CheatsAdd_0 ();
		} else if (str == "RecruitButtom") {
			GeneralControler.CheatsAdd_1 ();
		} else if (str == "StartButtom") {
			GeneralControler.cheatsList.Clear ();
			Debug.Log ("<color=white>输入秘籍清空:</color> ");
		}
	}
}
