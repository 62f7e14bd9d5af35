/*
 * Shows a panel that lists a task's rewards as cards. Start caches the panel root, which is the
 * first child, and listens for UI_GET_REWARD_PANEL_SHOW. GetRewardPanelShow takes the Task stored
 * in the notification data under TaskService.GET_REWARD_TASK_KEY, activates the panel and rebuilds
 * one card per reward. ConfirmCollectReward hides the panel again.
 */
using UnityEngine;

public class RewardPanelController : MonoBehaviour
{
    ITaskService taskService;
    GameObject rewardPanelController;
    /// <summary>
    /// Local offset of the first card under the content object. Every card shares its y and z.
    /// </summary>
    Vector3 reawrdInitialPosition = new Vector3(0, -50, 0);
    /// <summary>
    /// Horizontal distance between neighbouring card slots.
    /// </summary>
    float intravelX = 77.9054f;

	// Use this for initialization
	void Start ()
    {
        rewardPanelController = transform.GetChild(0).gameObject;
        taskService = ServiceFactory.SharedFactory.GetTaskService();
        NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_GET_REWARD_PANEL_SHOW);
	}
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void GetRewardPanelHide()
    {
        rewardPanelController.SetActive(false);
    }

    public void GetRewardPanelShow(Notification notif)
    {
        Task task = (Task)notif.data[TaskService.GET_REWARD_TASK_KEY];
        rewardPanelController.SetActive(true);
        RefreshCommonTaskReward(task);

    }
    void RefreshCommonTaskReward(Task rewardTask)
    {
        // Cards are placed under the first child of the panel root.
        GameObject content = transform.GetChild(0).GetChild(0).gameObject;
        if (content.transform.childCount > 0)
        {
            for (int i = 0; i < content.transform.childCount; i++)
            {
                // Destroy is deferred until the end of the frame, so childCount stays fixed during
                // this loop and every child gets destroyed.
                Destroy(content.transform.GetChild(i).gameObject);
            }
            // DetachChildren empties the content at once, so the new cards below are not mixed
            // with cards still waiting to be destroyed.
            content.transform.DetachChildren();
        }
        // A task with no rewards leaves the content empty.
        if (rewardTask.rewards.Count != 0)
        {
            for (int j = 0; j < rewardTask.rewards.Count; j++)
            {
                GameObject itemCard = (GameObject)GameObject.Instantiate(Resources.Load("UI/UIPrefab/RewardCard"));
                // Setting parent keeps the world transform, so the local position and scale are
                // set right after.
                itemCard.transform.parent = content.transform;
                // Even-indexed cards step right and odd ones step left by intravelX. For j = 0, 1,
                // 2, 3, 4 the x values are 0, -77.9, 77.9, -155.8 and 155.8 (with 0 being the initial offset).
                itemCard.transform.localPosition = new Vector3(reawrdInitialPosition.x + (j % 2 == 0 ? 1 : -1) * ((j + 1) / 2) * intravelX, reawrdInitialPosition.y, reawrdInitialPosition.z);
                itemCard.transform.localScale = Vector3.one;
                // Reward types other than the three codes checked here keep the prefab's own icon
                // and labels. The d012 branch reuses the d010 sprite with its own label.
                if (rewardTask.rewards[j].rewardType == "d010")
                {
                    itemCard.transform.GetChild(0).GetChild(0).GetComponent<UISprite>().spriteName = "renwu_jinbi";
                    itemCard.transform.GetChild(1).GetComponent<UILabel>().text = "金币";
                    itemCard.transform.GetChild(2).GetComponent<UILabel>().text = rewardTask.rewards[j].rewardCount.ToString();
                }
                else if (rewardTask.rewards[j].rewardType == "d011")
                {
                    itemCard.transform.GetChild(0).GetChild(0).GetComponent<UISprite>().spriteName = "goumaichenggong_zuanshi";
                    itemCard.transform.GetChild(1).GetComponent<UILabel>().text = "钻石";
                    itemCard.transform.GetChild(2).GetComponent<UILabel>().text = rewardTask.rewards[j].rewardCount.ToString();
                }
                else if (rewardTask.rewards[j].rewardType == "d012")
                {
                    itemCard.transform.GetChild(0).GetChild(0).GetComponent<UISprite>().spriteName = "renwu_jinbi";
                    itemCard.transform.GetChild(1).GetComponent<UILabel>().text = "水滴";
                    itemCard.transform.GetChild(2).GetComponent<UILabel>().text = rewardTask.rewards[j].rewardCount.ToString();
                }
            }
        }
    }

    /// <summary>
    /// Only hides the panel. The cards stay until the next show rebuilds them.
    /// </summary>
    void ConfirmCollectReward()
    {
        GetRewardPanelHide();
    }
}
