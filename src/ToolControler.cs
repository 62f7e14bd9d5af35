/*
 * Shows and hides the tool buy page in response to navigation notifications, and starts a Normal
 * game from it. Showing activates child 0 and asks for the tool counts to refresh. StartGameNormal
 * records Normal as the last mode and prepares skills and the mysterious box before handing off to
 * GameStarter.
 */
using UnityEngine;

public class ToolControler : MonoBehaviour
{

    public static string WHERE_GO_TO_TOOL_BUY = "WHERE_GO_TO_TOOL_BUY";

    private IEventLocalService eventLocalService;

	void Start () {

        // Notification names are a navigation prefix joined with the page enum's name.
        NotificationCenter.DefaultCenter.AddObserver(this, NavigationController.UI_NAVIGATION_SHOW + NavigationStep.TOOL_BUY_PAGE.ToString());
        NotificationCenter.DefaultCenter.AddObserver(this, NavigationController.UI_NAVIGATION_HIDE + NavigationStep.TOOL_BUY_PAGE.ToString());
        eventLocalService = ServiceFactory.SharedFactory.GetEventLocalService();


	}

	// Update is called once per frame
	void Update () {
	
	}


    public void UiNavigationShowTOOL_BUY_PAGE()
    {
        transform.GetChild(0).gameObject.SetActive(true);
        NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.UI_REFRESH_TOOL_COUNT);
    }

    public void UiNavigationHideTOOL_BUY_PAGE()
    {
        transform.GetChild(0).gameObject.SetActive(false);
    }

    public void StartGameNormal()
    {
        ServiceFactory.SharedFactory.GetGameModeService().SetLastGameMode((int)GameMode.Normal);

        ServiceFactory.SharedFactory.GetSkillService().SetAllGameSkillList();
        ServiceFactory.SharedFactory.GetToolService().UseMyseriousBox();
        GameStarter.SharedGameStarter.StartGame((int)GameMode.Normal);
    }
}
