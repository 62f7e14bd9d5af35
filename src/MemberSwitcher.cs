using UnityEngine;

public class MemberSwitcher : MonoBehaviour {
	// The in-run unlock closed its panel: the run goes on with the member, as ClosePanelClick resumes it.
	public void UnlockSuccess () {
		Time.timeScale = 1;
		NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.INGAME_TOOL_TIMER_PLAY);
		NotificationCenter.DefaultCenter.PostNotification(this, NotificationConstant.INGAME_RETURN_GAME);
	}
}
