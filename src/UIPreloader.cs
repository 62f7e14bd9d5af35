/*
 * Runs the startup sequence from the loading cover to the home screen. Start asks the server for
 * active events, and the callback stores them and moves its work to the main thread. From the
 * sixth frame, Update starts PreloadObjects once. That loads players and then runs
 * HideLoadingCover, which saves the event list and sends one rank request per event the user has a
 * group in. Replies are counted in eventIdListIndex, and the last one leads to WaitGetUserRank. It
 * hides the cover, resumes the beginner guide and returns to the page that matches the last game
 * mode.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using ProtoBuf;
using EventLog;

public class UIPreloader : MonoBehaviour
{

	/// <summary>
	/// Set in Update so that PreloadObjects starts only once.
	/// </summary>
	private bool started = false;
    /// <summary>
    /// Starts as an empty list. The event callback replaces it with the server list or with null,
    /// and HideLoadingCover reads it.
    /// </summary>
    IList<EventInfo> events = new List<EventInfo>();
    /// <summary>
    /// Static, so it outlives this object. WaitGetUserRank sets it when the last game mode was
    /// challenge mode.
    /// </summary>
    public static bool isLastChallenge = false;

	// Use this for initialization
	void Start ()
	{
        // A static keeps its value across scene loads, so a true left from an earlier visit is
        // cleared here.
        isLastChallenge = false;

        // Added before the event request because both network callbacks below hand their Unity
        // work to DoOnMainThread.ExecuteOnMainThread.
        gameObject.AddComponent<DoOnMainThread>();
        SeerPayServer.SharedPaySDK.Init();
        // The reply goes to GetActiveEventInfoList; nothing here waits for it.
        new EventServiceAsync().getActiveEventInfoList(GetActiveEventInfoList);
	}

    /// <summary>
    /// Callback from the event list request, which may arrive off the main thread. netStat records
    /// whether the reply came. A null result sets events to null, and HideLoadingCover then falls
    /// back to the local event list.
    /// </summary>
    public void GetActiveEventInfoList(GetActiveEventInfoListResult result)
    {
        // True exactly when a result object came back, whatever its contents.
        EventLocalService.netStat = result != null;
        if (result != null)
        {
            events = result.eventList;
        }
        else
        {
            events = null;
        }
        
        // Unity calls such as StartCoroutine belong on the main thread, so the coroutine start is
        // queued rather than made here.
        DoOnMainThread.ExecuteOnMainThread.Enqueue(()=> //主线程使用
        {
            StartCoroutine(DownLoadEventPic());
        });
    }

    IEnumerator DownLoadEventPic()
    {
        List<string> needDownListPic = new List<string>();
        if (events != null)
        {
            for (var i = 0; i < events.Count; i++)
            {
                // Builds one image address per event from its eventBackGroundName. A null events
                // list produces none.
                needDownListPic.Add("http://203.0.113.45/" + events[i].eventBackGroundName + ".png");
            }
        }
        yield return null;
    }

    /// <summary>
    /// Receives a download outcome. It removes the DownLoadImage component from this object, copies
    /// the outcome into netStat and then runs HideLoadingCover.
    /// </summary>
    void DownLoadImagetCompelete(bool iscomplete)
    {
        DownLoadImage tempDownPic = gameObject.GetComponent<DownLoadImage>();
        Destroy(tempDownPic);
        if (!iscomplete)
        {
            EventLocalService.netStat = false;
        }
        else
        {
            EventLocalService.netStat = true;
        }
        StartCoroutine(HideLoadingCover());
    }

    /// <summary>
    /// State shared by HideLoadingCover and the rank callbacks: the event ids queried, how many
    /// there are, and a reply counter that starts at -1.
    /// </summary>
    IList<int> eventIdListSave;
    int eventIdListCount;
    int eventIdListIndex;

    public void GetUserRank(GetUserRankResult result){
        // Raised on every reply, null or not, so after n replies it equals n - 1. With three ids
        // the replies see 0, 1 and 2.
        eventIdListIndex++;
        if (result != null)
        {
            // Copied into a local so the queued lambda keeps this reply's value even if later
            // replies raise the field before the main thread runs it.
            int index = eventIdListIndex;
            DoOnMainThread.ExecuteOnMainThread.Enqueue(() => //主线程使用
            {
                // The stored rank is count + 1, so a count of 4 becomes rank 5.
                StartCoroutine(WaitSetUserRankInEvent(result.count + 1, index));
            });
            
        }
        else{
            Debug.LogError("Lastx");
            // A failed reply moves on only when it is the last one; with 3 ids that happens when
            // the counter reaches 2. An earlier failure just stores no rank from that reply.
            if (eventIdListIndex >= eventIdListCount - 1)
            {
                DoOnMainThread.ExecuteOnMainThread.Enqueue(() => //主线程使用
                {
                    StartCoroutine(WaitGetUserRank());
                });
            }
        }
    }

    /// <summary>
    /// Stores the rank for the event at the counter its reply got. The last id also triggers the next
    /// loading step.
    /// </summary>
    IEnumerator WaitSetUserRankInEvent(int rank, int index){
        ServiceFactory.SharedFactory.GetEventLocalService().SetUserRankInEvent(eventIdListSave[index], rank);
        // The reply holding the highest counter triggers the next step. The rank is stored first,
        // so it is in place before WaitGetUserRank runs.
        if (index >= eventIdListCount - 1)
        {
            StartCoroutine(WaitGetUserRank());
        }
        
        yield return null;
    }

    IEnumerator HideLoadingCover()
    {
        if(events==null){
            events = ServiceFactory.SharedFactory.GetEventService().GetAllEventInfo();
        }
        // The chosen list, whether from the server or local, goes to the local event service
        // before any rank is requested.
        ServiceFactory.SharedFactory.GetEventLocalService().SetEventList(events);
        IList<int> eventIdList = new List<int>();
        for (int i = 0; i < events.Count; i++)
        {
            int usergroupId = ServiceFactory.SharedFactory.GetEventLocalService().GetUserGroupId(events[i].eventId, ServiceFactory.SharedFactory.GetUserService().GetUserId());
            // A group id of -1 or below means the user is not in that event, so no rank is asked
            // for it.
            if (usergroupId > -1)
            {
                eventIdList.Add(events[i].eventId);
            }
        }
        if (eventIdList.Count > 0)
        {
            int UserId = ServiceFactory.SharedFactory.GetUserService().GetUserId();
            Debug.LogError(eventIdList.Count+"go to join event count");
            // These three fields are set before any request goes out, because a reply can arrive
            // and read them at once. The -1 makes the first reply's counter 0.
            eventIdListSave = eventIdList;
            eventIdListCount = eventIdList.Count;
            eventIdListIndex = -1;
            for (int i = 0; i < eventIdList.Count; i++)
            {
                // All requests start together, and their replies may come back in any order.
                new EventServiceAsync().getUserRank(UserId, eventIdList[i], new OnGetUserRank(GetUserRank));
            }
        }
        else
        {
            // With no joined events there are no replies to wait for, so the final step starts
            // directly.
            StartCoroutine(WaitGetUserRank());
        }
							
        yield return null;
    }

    IEnumerator WaitGetUserRank(){
        // Deactivates the object reached by following first children four levels down from this
        // object.
        gameObject.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(false);
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_HOME_ACTIVE_SHOW);
        // The guide check runs before the mode is set to UI and before the last-mode branches.
        CheckFreshmenGuideStatus();
        ServiceFactory.SharedFactory.GetGameModeService().SetCurrentGameMode(GameModeService.UI_MODE);
        // Only challenge and event modes lead further; any other last mode stays on the home page
        // posted above.
        int lastMode = ServiceFactory.SharedFactory.GetGameModeService().GetLastGameMode();
        
        // Defaults to true; only the event branch below can turn it false.
        EventLocalService.isNormalDetailPage = true;
        if (lastMode == GameModeService.CHALLANGE_MODE)
        {
            // Resetting the last mode to UI means the next pass through here takes neither branch
            // unless another mode is saved meanwhile.
            ServiceFactory.SharedFactory.GetGameModeService().SetLastGameMode(GameModeService.UI_MODE);
            NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_BADGE_PANEL_SHOW);
            isLastChallenge = true;
        }
        else if (lastMode == GameModeService.EVENT_MODE)
        {
            Debug.LogError("here0");
            ServiceFactory.SharedFactory.GetGameModeService().SetLastGameMode(GameModeService.UI_MODE);
            int eventId = ServiceFactory.SharedFactory.GetEventLocalService().ReadLastUnderwayEventId();
            Debug.LogError(EventLocalService.netStat);
            // When netStat is false, no event page is opened; the guide is ended and the finger
            // notification is posted instead.
            if (EventLocalService.netStat)
            {
				int groupId = ServiceFactory.SharedFactory.GetEventLocalService().GetUserGroupId(eventId, ServiceFactory.SharedFactory.GetUserService().GetUserId());
                bool updateEventRankDataScuess = ServiceFactory.SharedFactory.GetEventLocalService().GetUpdateEventRankDataSuccess(eventId);
                bool isEventCanGoToRankPage = false;
                // The rank page is allowed only when the user has a group in the event and the
                // service reports its rank data as updated.
                if (groupId > -1 && updateEventRankDataScuess)
                {
                    EventLocalService.isNormalDetailPage = false;
                    isEventCanGoToRankPage = true;
                }
                else
                {
                    EventLocalService.isNormalDetailPage = true;
                    isEventCanGoToRankPage = false;
                }
                
                Debug.LogError("here0");
                Hashtable data = new Hashtable();
                // The event page is pushed whenever netStat is true, before the event's status is
                // checked.
                data.Add(NavigationController.CURRENT_NAVIGATION_KEY, NavigationStep.EVENT_PAGE);
                NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_NAVIGATION_PAGE_SHOW, data);
                Debug.LogError("here0");
                EventInfo myEventInfo = ServiceFactory.SharedFactory.GetEventLocalService().GetAssignEventInfo(eventId);
                // The event must also be OPEN. The detail page is pushed before the rank page, so
                // navigation holds event, detail and rank pages in that order, with the rank page
                // in RETURN mode.
                if (ServiceFactory.SharedFactory.GetEventLocalService().GetEventStatus(myEventInfo) == EventStatus.OPEN && isEventCanGoToRankPage)
                {
                    Hashtable detailPageData = new Hashtable();
                    detailPageData.Add(EventPageActiveController.EVENT_ID_KEY, eventId);
                    detailPageData.Add(NavigationController.CURRENT_NAVIGATION_KEY, NavigationStep.EVENT_DETAIL_PAGE);
                    NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_NAVIGATION_PAGE_SHOW, detailPageData);

                    Hashtable rankPageData = new Hashtable();
                    rankPageData.Add(EventPageActiveController.EVENT_ID_KEY, eventId);
                    rankPageData.Add(EventRankPanelActiveController.EVENT_RANK_PAGE_MODE_KEY, EventRankMode.RETURN);
                    rankPageData.Add(NavigationController.CURRENT_NAVIGATION_KEY, NavigationStep.EVENT_RANK_PAGE);
                    NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_NAVIGATION_PAGE_SHOW, rankPageData);
                    // The flag is false while these pages are posted and is set back to true
                    // afterwards.
                    EventLocalService.isNormalDetailPage = true;
                }
                else
                {
                    // Guide index -1 ends the beginner guide, and CheckFreshmenGuideStatus does
                    // nothing for that value.
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(-1);
                    NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_START_MOVE_FINGER);
                }
            }
            else
            {
                ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(-1);
                NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_START_MOVE_FINGER);
            }
        }
    yield return null;
    }

    IEnumerator PreloadObjects() {
		PlayerDataProvider.getPlayers();
		
		// One frame passes between loading players and starting HideLoadingCover.
		yield return null;
		
		StartCoroutine(HideLoadingCover());
	}

    // Update is called once per frame
    void Update ()
    {
	    // Waits until the frame count exceeds 5, so the sixth frame at the earliest.
	    if (Time.frameCount > 5 && !started)
        {
	        started = true;
	        StartCoroutine(PreloadObjects());
        }
	}

    public void CheckFreshmenGuideStatus()
    {
        // Maps the saved guide index and step to the point where the guide resumes. An index of -1
        // means no guide is running, and then nothing happens, not even the finger notification.
        int guideIndex = ServiceFactory.SharedFactory.GetGuideService().GetGuideIndex();
        if (guideIndex != -1)
        {
            // Step and length are read once. Every branch compares against these cached values
            // even after it writes new ones.
            int guideStep = ServiceFactory.SharedFactory.GetGuideService().GetGuideStep();
            int length = ServiceFactory.SharedFactory.GetGuideService().GetGuideLength();

            // The last guide index is saved for every index except the final two. With length 21,
            // indices 20 and 19 are not recorded.
            if (guideIndex != length - 1 && guideIndex != length - 2)
            {
                ServiceFactory.SharedFactory.GetGuideService().SetLastGuideIndex(guideIndex);
            }

            // Branches 0 to 18 are tested before the length - 1, length - 2 and length - 3
            // branches, so those are reached only when they differ from 0 to 18. With length 22
            // they are 21, 20 and 19.
            if (guideIndex == 0)
            {
                NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_TASK_ICON_HIDE);
                ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(guideIndex);
            }
            else if (guideIndex == 1)
            {
                NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_TASK_ICON_HIDE);
               // Steps up to 3 send the guide back to index 0 and reset the main task's completion
               // and progress.
               if (guideStep <= 3)
                {
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(0);
                    int taskId = ServiceFactory.SharedFactory.GetTaskService().GetMainTasks().id;
                    ServiceFactory.SharedFactory.GetTaskService().SetTaskIsComplete(taskId, false);
                    ServiceFactory.SharedFactory.GetTaskService().SetTaskProgressCurrentCount(taskId, 0);
                }
                else
                {
                    // Later steps move to index 2 and apply the same lineup reset as the index 2
                    // branch: (0,0), (1,-1) and (2,-1) go to ChangeToLineup, cards 1 and 2 are
                    // removed, and slots 1 and 2 are locked.
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(2);
                    if (ServiceFactory.SharedFactory.GetGuideService().GetGuideIndex() == 2)
                    {
                        ServiceFactory.SharedFactory.GetLineUpService().ChangeToLineup(0, 0);
                        ServiceFactory.SharedFactory.GetLineUpService().ChangeToLineup(1, -1);
                        ServiceFactory.SharedFactory.GetLineUpService().ChangeToLineup(2, -1);
                        ServiceFactory.SharedFactory.GetCardService().RemoveSingleCard(1);
                        ServiceFactory.SharedFactory.GetCardService().RemoveSingleCard(2);
                        ServiceFactory.SharedFactory.GetLineUpService().SetSlotStatusToLock(1);
                        ServiceFactory.SharedFactory.GetLineUpService().SetSlotStatusToLock(2);
                    }
                }
            }
            else if (guideIndex == 2)
            {
                NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_TASK_ICON_HIDE);                
                ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(guideIndex);
                if (ServiceFactory.SharedFactory.GetGuideService().GetGuideIndex() == 2)
                {
                    ServiceFactory.SharedFactory.GetLineUpService().ChangeToLineup(0, 0);
                    ServiceFactory.SharedFactory.GetLineUpService().ChangeToLineup(1, -1);
                    ServiceFactory.SharedFactory.GetLineUpService().ChangeToLineup(2, -1);
                    ServiceFactory.SharedFactory.GetCardService().RemoveSingleCard(1);
                    ServiceFactory.SharedFactory.GetCardService().RemoveSingleCard(2);
                    ServiceFactory.SharedFactory.GetLineUpService().SetSlotStatusToLock(1);
                    ServiceFactory.SharedFactory.GetLineUpService().SetSlotStatusToLock(2);
                }
                // Index 2 also clears the main task's completion and progress, which the index 1
                // jump to 2 does not.
                int taskId = ServiceFactory.SharedFactory.GetTaskService().GetMainTasks().id;
                ServiceFactory.SharedFactory.GetTaskService().SetTaskIsComplete(taskId, false);
                ServiceFactory.SharedFactory.GetTaskService().SetTaskProgressCurrentCount(taskId, 0);
            }
            else if (guideIndex == 3)
            {
                // Steps up to 4 stay on index 3 with the main task reset; later steps jump to
                // length - 1.
                if (guideStep <= 4)
				{
					ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(guideIndex);
                    int taskId = ServiceFactory.SharedFactory.GetTaskService().GetMainTasks().id;
                    ServiceFactory.SharedFactory.GetTaskService().SetTaskIsComplete(taskId, false);
                    ServiceFactory.SharedFactory.GetTaskService().SetTaskProgressCurrentCount(taskId, 0);
				}
 				else
                {
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(length - 1);
                }
            }
            else if (guideIndex == 4)
            {
                Debug.Log(guideStep + "zzzzzzzzzzzzzzzzzzzzzzzzzzz");
                // Step 0 or 1 moves to length - 2 and lowers the saved last index by one, so the 4
                // just saved becomes 3. Steps 2 to 6 go to length - 1, and steps above 6 leave the
                // index unchanged.
                if (guideStep < 2)
                {
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(length - 2);
                    ServiceFactory.SharedFactory.GetGuideService().SetLastGuideIndex(ServiceFactory.SharedFactory.GetGuideService().GetLastGuideIndex() - 1);
                }
                else if (guideStep >= 2 && guideStep <= 6)
                {
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(length - 1);
                }
            }
            else if (guideIndex == 5)
            {
                Debug.Log(guideStep + "zzzzzzzzzzzzzzzzzzzzzzzzzz");
                // Steps up to 3 go to length - 2 with the last index lowered and the main task
                // reset; later steps go to length - 1. Index 7 follows the same split.
                if (guideStep <= 3)
                {
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(length - 2);
                    ServiceFactory.SharedFactory.GetGuideService().SetLastGuideIndex(ServiceFactory.SharedFactory.GetGuideService().GetLastGuideIndex() - 1);
                    int taskId = ServiceFactory.SharedFactory.GetTaskService().GetMainTasks().id;
                    ServiceFactory.SharedFactory.GetTaskService().SetTaskIsComplete(taskId, false);
                    ServiceFactory.SharedFactory.GetTaskService().SetTaskProgressCurrentCount(taskId, 0);
                }
                else
                {
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(length - 1);
                }
            }
            else if (guideIndex == 6)
            {
                Debug.Log(guideStep + "zzzzzzzzzzzzzzzzzzzzzzzzzz");
                if (guideStep < 2)
                {
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(length - 2);
                    ServiceFactory.SharedFactory.GetGuideService().SetLastGuideIndex(ServiceFactory.SharedFactory.GetGuideService().GetLastGuideIndex() - 1);
                }
                else if(guideStep == 2 || guideStep == 3 || guideStep == 4 || guideStep == 5)
                {
                    // Steps 2 to 5 keep index 6, save 6 as the last index and resume at step 4.
                    ServiceFactory.SharedFactory.GetGuideService().SetLastGuideIndex(6);
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideStep(4);
                }
                else
                {
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(length - 1);
                }
            }
            else if (guideIndex == 7)
            {
                if (guideStep <= 3)
                {
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(length - 2);
                    ServiceFactory.SharedFactory.GetGuideService().SetLastGuideIndex(ServiceFactory.SharedFactory.GetGuideService().GetLastGuideIndex() - 1);
                    int taskId = ServiceFactory.SharedFactory.GetTaskService().GetMainTasks().id;
                    ServiceFactory.SharedFactory.GetTaskService().SetTaskIsComplete(taskId, false);
                    ServiceFactory.SharedFactory.GetTaskService().SetTaskProgressCurrentCount(taskId, 0);
                }
                else
                {
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(length - 1);
                }
            }
            else if (guideIndex == 8)
            {
                // Steps up to 4 go to length - 2 with the last index lowered; later steps go to
                // length - 1.
                if (guideStep <= 4)
				{
					ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(length - 2);
					ServiceFactory.SharedFactory.GetGuideService().SetLastGuideIndex(ServiceFactory.SharedFactory.GetGuideService().GetLastGuideIndex() - 1);
				}
				else
				{
					ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(length - 1);
				}
            }
            else if (guideIndex == 9)
            {
                // Steps up to 5 go to length - 2. Step 6 goes to length - 1 only if the main task
                // is complete, and otherwise to length - 2. Step 8 moves to index 10 step 1 if the
                // task's reward was taken, and otherwise to length - 1. Step 7 and steps above 8
                // go to length - 1.
                if (guideStep <= 5)
                {
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(length - 2);
                    ServiceFactory.SharedFactory.GetGuideService().SetLastGuideIndex(ServiceFactory.SharedFactory.GetGuideService().GetLastGuideIndex() - 1);
                }
                else if (guideStep == 6)
                {
                    int taskId = ServiceFactory.SharedFactory.GetTaskService().GetMainTasks().id;
                    if (ServiceFactory.SharedFactory.GetTaskService().GetTaskIsComplete(taskId))
                    {
                        ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(length - 1);
                        Debug.Log("<color=teal>xxxxxxxxxxxxxxxcomplite:</color> ");
                    }
                    else
                    {
                        ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(length - 2);
                        ServiceFactory.SharedFactory.GetGuideService().SetLastGuideIndex(ServiceFactory.SharedFactory.GetGuideService().GetLastGuideIndex() - 1);
                        Debug.Log("<color=teal>xxxxxxxxxxxxxxxnot complite:</color> ");
                    }
                }
                else if (guideStep == 8)
                {
                    int taskId = ServiceFactory.SharedFactory.GetTaskService().GetMainTasks().id;
                    if (ServiceFactory.SharedFactory.GetTaskService().GetTaskIsGetReward(taskId))
                    {
                        ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(10);
                        ServiceFactory.SharedFactory.GetGuideService().SetGuideStep(1);
                        Debug.Log("<color=teal>xxxxxxxxxxxxxxx111111111:</color> ");
                    }
                    else
                    {
                        ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(length - 1);
                        Debug.Log("<color=teal>xxxxxxxxxxxxxxx3333333333:</color> ");
                    }
                }
                else
                {
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(length - 1);
                    Debug.Log("<color=teal>xxxxxxxxxxxxxxx44444444:</color> ");
                }
            }
            else if (guideIndex == 10)
            {
                if (guideStep <= 3)
                {
                    // Steps up to 3 restart index 10 at step 4 when lineup slot 0 holds 0, and
                    // otherwise at step 1. Both paths hide the badge panel.
                    if (ServiceFactory.SharedFactory.GetLineUpService().GetLineUp()[0] == 0)
                    {
                        ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(guideIndex);
                        ServiceFactory.SharedFactory.GetGuideService().SetGuideStep(4);
                        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_BADGE_PANEL_HIDE);
                    }
                    else
                    {
                        ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(guideIndex);
                        ServiceFactory.SharedFactory.GetGuideService().SetGuideStep(1);
                        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_BADGE_PANEL_HIDE);
                    }
                }
                else if (guideStep > 3 && guideStep <= 5)
                {
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideStep(4);
                    NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_BADGE_PANEL_HIDE);
                }
                else if (guideStep == 6 || guideStep == 7)
                {
                    // Steps 6 and 7 fall back to step 5 and add one challenge ball.
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideStep(5);
                    ServiceFactory.SharedFactory.GetUserInfoService().AddChallengeBallCount(1);
                    
                }
                else if (guideStep == 10)
                {
                    NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_BADGE_PANEL_SHOW);
                }
                else if (guideStep == 8 || guideStep == 9 || guideStep == 11 || guideStep == 12 || guideStep == 13)
                {
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideStep(12);
                }
                else
                {
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideStep(14);
                }
            }
            else if (guideIndex == 11)
            {
                Debug.LogError(guideStep + "xxxxxxxxxxxxxxxxxxxxxxxxxxxxxx");
                // Steps 0, 1, 2 and 5 restart index 11 at step 0 and show the badge panel; any
                // other step returns to index 10 step 4. Both paths add one challenge ball.
                if (guideStep == 0 || guideStep ==5 || guideStep == 1 || guideStep == 2)
                {
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideStep(0);
                    ServiceFactory.SharedFactory.GetUserInfoService().AddChallengeBallCount(1);
                    NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_BADGE_PANEL_SHOW);
                }
                else
                {
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(10);
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideStep(4);
                    ServiceFactory.SharedFactory.GetUserInfoService().AddChallengeBallCount(1);
                }
            }
            else if (guideIndex == 12)
            {
                // Steps 0 to 6 resume at step 1, and steps 7 to 11 resume at step 11 with event
                // mode set as the current mode. Other steps are left as they are.
                if (guideStep >= 0 && guideStep <= 6)
                {
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideStep(1);
                    Debug.Log("<color=red>Serious Error:</color> Last Mode=" + ServiceFactory.SharedFactory.GetGameModeService().GetLastGameMode());
                }
                else if (guideStep >= 7 && guideStep <= 11)
                {
                    ServiceFactory.SharedFactory.GetGameModeService().SetCurrentGameMode(GameModeService.EVENT_MODE);
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideStep(11);
                }
            }
            else if (guideIndex == 13)
            {
                // Indices 13 and 14 end the guide outright.
                ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(-1);
            }
            else if (guideIndex == 14)
            {
                ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(-1);
            }
            else if (guideIndex == 15)
            {
                // Step 0 stays 0, steps 1 and 2 become 1, and any other step ends the guide.
                if (guideStep == 0)
                {
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideStep(0);
                }
                else if (guideStep == 1 || guideStep == 2)
                {
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideStep(1);
                }
                else
                {
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(-1);
                }
            }
            else if (guideIndex == 16)
            {

                // Indices 16, 17 and 18 each end the guide and set their own first-time flag.
                ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(-1);
                ServiceFactory.SharedFactory.GetGuideService().SetIsFirstTail(true);
            }
            else if (guideIndex == 17)
            {
                ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(-1);
                ServiceFactory.SharedFactory.GetGuideService().SetIsFirstEventMarket(true);
            }
            else if (guideIndex == 18)
            {
                ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(-1);
                ServiceFactory.SharedFactory.GetGuideService().SetIsFirstTool(true);
            }
            else if (guideIndex == length - 1)
            {
                
                // At length - 1 only step 1 rewrites the same index; length - 2 changes nothing.
                if (guideStep == 1)
                {
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(length - 1);
                }
            }
            else if (guideIndex == length - 2)
            {
                
                Debug.Log(guideStep + "zzzzzzzzzzzzzzzzzzzzzzzzzz");
            }
            else if (guideIndex == length - 3)
            {
                Debug.Log(guideStep + "zzzzzzzzzzzzzzzzzzzzzzzzzz");
                // At length - 3, a step below 1 keeps the index and any other step moves to length
                // - 1.
                if (guideStep < 1)
                {
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(length - 3);
                    
                }
                else
                {
                    ServiceFactory.SharedFactory.GetGuideService().SetGuideIndex(length - 1);
                }
            }
            // Posted for every running guide, whichever branch ran, including indices that match
            // no branch.
            NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_START_MOVE_FINGER);
        }      
    }
}
