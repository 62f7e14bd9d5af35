/*
 * Draws the milestone bar of an event: one marker per landmark prize, a fill bar showing progress
 * toward the next marker, and a label naming the next distance. RefreshMilestone rebuilds the
 * markers from scratch on each call and marks those whose task is complete. It then works out the
 * fill width from the completed tasks and the current task's progress. When asked to give prizes,
 * it grants the first completed but unrewarded milestone and starts YieldShowCompleteMark, which
 * plays a particle over that marker, reveals its check mark and then posts the reward panel
 * notification.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class EventMilestoneRefresh : MonoBehaviour
{
    /// <summary>
    /// Left end of the bar, reset at the start of every refresh.
    /// </summary>
    Vector3 initialPosition;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Runs after the prize has already been granted. It waits 0.15 s, then plays the particle at
    /// the position of the marker's child 1. After one more second it shows child 1 and removes the
    /// particle, then requests the reward panel with this task, the event id and IS_RANK_PRIZE
    /// false.
    /// </summary>
    IEnumerator YieldShowCompleteMark(GameObject lastCompleteScaleMark, Task eventTask, int eventId)
    {
        yield return new WaitForSeconds(0.15f);

        GameObject texiao = (GameObject)GameObject.Instantiate(Resources.Load("particles/dagou"));
        texiao.transform.parent = lastCompleteScaleMark.transform.transform;
        texiao.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        texiao.transform.localPosition = new Vector3(lastCompleteScaleMark.transform.GetChild(1).localPosition.x, lastCompleteScaleMark.transform.GetChild(1).localPosition.y, lastCompleteScaleMark.transform.GetChild(1).localPosition.z);
        yield return new WaitForSeconds(1f);
        lastCompleteScaleMark.transform.GetChild(1).gameObject.SetActive(true);
        GameObject.Destroy(texiao);

        Hashtable data = new Hashtable();
        data.Add(EventLocalService.IS_RANK_PRIZE_KEY, false);
        data.Add(TaskService.GET_REWARD_TASK_KEY, eventTask);
        data.Add(EventPageActiveController.EVENT_ID_KEY, eventId);
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_GET_REWARD_PANEL_SHOW, data);
    }

    public void RefreshMilestone(EventInfo eventInstance, bool giveEventMarkPrize)
    {
        initialPosition = new Vector3(-240, 2.7f, 0);
        GameObject scaleList = transform.GetChild(0).gameObject;
        for (int i = 0; i < scaleList.transform.childCount; i++)
        {
            GameObject.Destroy(scaleList.transform.GetChild(i).gameObject);
        }
        // The markers are detached as well as destroyed, because Destroy is deferred to the end of
        // the frame and later GetChild(i) calls on scaleList must find only the new markers.
        scaleList.transform.DetachChildren();
        // The 482-unit bar is split evenly across the markers. With 4 prizes, markerSpacing is
        // 120.5 and the markers sit at x = -119.5, 1, 121.5 and 242.
        float markerSpacing = 482f / eventInstance.eventLandMarkPrize.Count;
        for (int i = 0; i < eventInstance.eventLandMarkPrize.Count; i++)
        {
            GameObject scaleMark = (GameObject)GameObject.Instantiate(Resources.Load("UI/Event/scaleMark"));
            // Each marker is named after its distance.
            scaleMark.name = eventInstance.eventLandMarkPrize[i].markCount.ToString();
            scaleMark.transform.parent = scaleList.transform;
            scaleMark.transform.localPosition = new Vector3(initialPosition.x + (i + 1) * markerSpacing, initialPosition.y, initialPosition.z);
            scaleMark.transform.localScale = Vector3.one;
            Transform number = scaleMark.transform.GetChild(0);
            Transform complete = scaleMark.transform.GetChild(1);
            number.GetComponent<UILabel>().text = String.Format("{0:#,0}", eventInstance.eventLandMarkPrize[i].markCount) + "米";

            //偏移量
            if (scaleMark.transform.localPosition.x > 200)
            {
                number.localPosition = new Vector3(number.localPosition.x - 22, number.localPosition.y, number.localPosition.z);
                complete.localPosition = new Vector3(complete.localPosition.x - 22, complete.localPosition.y, complete.localPosition.z);
            }
            // The check mark starts visible when the task is complete, looked up by the id eventId
            // * 10 + i.
            scaleMark.transform.GetChild(1).gameObject.SetActive(ServiceFactory.SharedFactory.GetTaskService().GetTaskIsComplete(eventInstance.eventId * 10 + i));

            //礼物icon展示逻辑
            string rewardType = eventInstance.eventLandMarkPrize[i].markPrize[0].type;
            string type = rewardType;
            rewardType = rewardType.Substring(0, 1);
            GameObject rewardSprite = scaleMark.transform.GetChild(2).gameObject;

            // Count label, such as X5 for a count of 5; reward kinds other than t remove it.
            scaleMark.transform.GetChild(4).GetComponent<UILabel>().text = "X" + eventInstance.eventLandMarkPrize[i].markPrize[0].count.ToString();
            // For t rewards, GetRewardSprite returns the sprite name in result[1]. For the codes
            // t011 to t014 only, result[0] supplies a label text that replaces the count.
            if (rewardType.Equals("t"))
            {
                string[] result = RewardService.GetRewardSprite(eventInstance.eventLandMarkPrize[i].markPrize[0].type, false);
                rewardSprite.GetComponent<UISprite>().spriteName = result[1];
                if (type.Equals("t011") || type.Equals("t012") || type.Equals("t013") || type.Equals("t014"))
                {
                    GameObject rewardGold = scaleMark.transform.GetChild(2).gameObject;
                    scaleMark.transform.GetChild(4).GetComponent<UILabel>().text = result[0];
                    // Those four codes use a 54 by 54 icon raised 9 units; t013 and t014 then
                    // narrow it to 45 by 53.
                    rewardGold.GetComponent<UISprite>().width = 54;
                    rewardGold.GetComponent<UISprite>().height = 54;
                    rewardGold.transform.localPosition = new Vector3(rewardGold.transform.localPosition.x, rewardGold.transform.localPosition.y + 9, rewardGold.transform.localPosition.z);
                    if (type.Equals("t013") || type.Equals("t014"))
                    {
                        rewardGold.GetComponent<UISprite>().width = 45;
                        rewardGold.GetComponent<UISprite>().height = 53;

                    }
                }
            }
            else
            {
                //隐藏sprite
                rewardSprite.GetComponent<UISprite>().enabled = false;
                // c, b and p rewards show a full reward object instead of the sprite and count
                // label.
                GameObject.Destroy(scaleMark.transform.GetChild(4).gameObject);

                // Each kind parents the object under the hidden sprite, nudges the sprite,
                // enlarges the name label and shrinks the object to 0.4 or 0.5 scale. The name
                // label is a different child for each kind: 0 for c, 7 for b and 5 for p.
                GameObject reward = RewardService.GetRewardGameObject(type);
                if (rewardType.Equals("c"))
                {
                    reward.transform.parent = rewardSprite.transform;
                    rewardSprite.transform.localPosition = new Vector3(rewardSprite.transform.localPosition.x, rewardSprite.transform.localPosition.y + 8, rewardSprite.transform.localPosition.z);
                    Transform name = reward.transform.GetChild(0);
                    name.GetComponent<UILabel>().fontSize = 30;
                    name.localPosition = new Vector3(name.localPosition.x, name.localPosition.y - 4, name.localPosition.z);
                    reward.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
                    reward.transform.localPosition = Vector3.zero;
                }
                else if (rewardType.Equals("b"))
                {
                    reward.transform.parent = rewardSprite.transform;
                    rewardSprite.transform.localPosition = new Vector3(rewardSprite.transform.localPosition.x, rewardSprite.transform.localPosition.y + 5.5f, rewardSprite.transform.localPosition.z);
                    Transform name = reward.transform.GetChild(7);
                    name.GetComponent<UILabel>().fontSize = 24;
                    reward.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    reward.transform.localPosition = Vector3.zero;
                }
                else if (rewardType.Equals("p"))
                {
                    reward.transform.parent = rewardSprite.transform;
                    rewardSprite.transform.localPosition = new Vector3(rewardSprite.transform.localPosition.x + 6.5f, rewardSprite.transform.localPosition.y + 3f, rewardSprite.transform.localPosition.z);
                    Transform name = reward.transform.GetChild(5);
                    name.GetComponent<UILabel>().fontSize = 35;
                    name.localPosition = new Vector3(name.localPosition.x, name.localPosition.y - 16, name.localPosition.z);
                    reward.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    reward.transform.localPosition = Vector3.zero;
                }
            }
            if (i == eventInstance.eventLandMarkPrize.Count - 1)
            {
                // The last marker hides its child 3.
                scaleMark.transform.GetChild(3).gameObject.SetActive(false);
            }
        }
        IEventLocalService eventLocalService = ServiceFactory.SharedFactory.GetEventLocalService();
        float progressP = 0f;
        int length = eventInstance.eventLandMarkPrize.Count;
        int index = -1;
        // progressP ends as the share of the bar up to the highest completed milestone, and index
        // as that milestone's position, or -1 if none is complete. With 4 milestones where the
        // second is the last one done, progressP is 0.5 and index is 1.
        for (int i = 0; i < length; i++)
        {
            Task eventTask = eventLocalService.GetAssignEventTask(eventLocalService.GetEventTaskIdByEventId(eventInstance.eventId, i));
            if (ServiceFactory.SharedFactory.GetTaskService().GetTaskIsComplete(eventTask.id))
            {

                progressP = (i + 1f) / length;
                index = i;
            }
        }

        //根据上个节点和目标节点中间的距离来画进度条
        //求出当前上个和当前节点  得到上一个总路程，然后每小格路程
        float adProgressP = 0;
        // Unless every milestone is done, the next segment is filled in proportion to the current
        // task's progress between the previous and next targets.
        if (progressP < 1)
        {
            Task preTask = eventLocalService.GetAssignEventTask(eventLocalService.GetEventTaskIdByEventId(eventInstance.eventId, index));
            Task currentTask = eventLocalService.GetAssignEventTask(eventLocalService.GetEventTaskIdByEventId(eventInstance.eventId, index + 1));
            float currentCount = ServiceFactory.SharedFactory.GetTaskService().GetTaskProgressCurrentCount(currentTask.id);
            float preCount = 0;
            // If preTask is null, as when no milestone is complete yet, the segment starts at 0.
            if (preTask != null)
            {
                preCount = preTask.targetCount;
            }
            float segmentLength = currentTask.targetCount - preCount;

            // Example with 4 milestones, index 1, previous target 1000, next target 3000 and
            // current count 2000: (2000 - 1000) / 2000 * 0.25 = 0.125, so progressP becomes 0.625.
            adProgressP = (currentCount - preCount) / segmentLength * (1f / length);

        }
        progressP += adProgressP;
        // A progressP of 0.625 gives (int)301.25 = 301 units, then 309 after the 8-unit nudge for
        // an unfinished bar; the result is capped at the 482-unit bar length.
        int pos = (int)(progressP * 482);
        if (progressP < 1)
        {
            pos += 8;
        }
        if (pos > 482)
        {
            pos = 482;
        }
        transform.GetChild(1).GetChild(0).GetComponent<UISprite>().width = pos;
        // With index -1 this names the first milestone. Once the last milestone is complete, the
        // label and child 4 are hidden instead.
        if (index + 1 < eventInstance.eventLandMarkPrize.Count)
        {
            transform.GetChild(2).GetComponent<UILabel>().text = "奔跑" + eventInstance.eventLandMarkPrize[index + 1].markCount + "米";
        }
        else
        {
            transform.GetChild(2).gameObject.SetActive(false);
            transform.GetChild(4).gameObject.SetActive(false);
        }

        // Grants at most one milestone per call. The first complete one not yet rewarded gets its
        // rewards collected, the event progress KPI raised by 1, its rewarded flag set and its
        // animation started, and then the loop stops. Already rewarded milestones met before it
        // only show their check mark.
        if (giveEventMarkPrize)
        {
            for (int i = 0; i < eventInstance.eventLandMarkPrize.Count; i++)
            {

                int taskId = eventLocalService.GetEventTaskIdByEventId(eventInstance.eventId, i);
                Task eventTask = ServiceFactory.SharedFactory.GetEventLocalService().GetAssignEventTask(taskId);
                if (ServiceFactory.SharedFactory.GetTaskService().GetTaskIsComplete(taskId))
                {
                    if (!ServiceFactory.SharedFactory.GetTaskService().GetTaskIsGetReward(taskId))
                    {
                        for (int j = 0; j < eventTask.rewards.Count; j++)
                        {
                            ServiceFactory.SharedFactory.GetRewardService().CollectReward(eventTask.rewards[j].rewardType, eventTask.rewards[j].rewardCount);
                        }
                        ServiceFactory.SharedFactory.GetTaskService().OnKPIChanged(
                            TaskService.TARGET_TYPE_EVENT_PROGRSS_REWARD,
                            1);
                        // The flag is set before the delayed animation starts, so the prize is
                        // granted and recorded within this same call.
                        ServiceFactory.SharedFactory.GetTaskService().SetTaskIsGetReward(taskId, true);
                        //给到领取里程碑奖励弹窗
                        StartCoroutine(YieldShowCompleteMark(scaleList.transform.GetChild(i).gameObject, eventTask, eventInstance.eventId));
                        break;
                    }
                    else
                    {
                        scaleList.transform.GetChild(i).GetChild(1).gameObject.SetActive(true);
                    }

                }
            }
        }





    }


}
