using System;
using UnityEngine;

// The start: does the host's part that Unity would do. It builds the first scene's start-up screen
// root (UIPreloader hides the loading cover at GetChild(0) four levels down; the page navigation
// sits on it), starts the event server stand-in on this machine, adds UIPreloader and runs frames
// until start-up posts UI_HOME_ACTIVE_SHOW, printing the log as it goes.
public class HomeWatcher : MonoBehaviour
{
	public static bool homeShown;
	void Start() { NotificationCenter.DefaultCenter.AddObserver(this, NotificationConstant.UI_HOME_ACTIVE_SHOW); }
	void UI_HOME_ACTIVE_SHOW() { homeShown = true; }
}

public static class Program
{
	public static int Main()
	{
		Host.Reset();
		using (EventServer.EventServerHost.StartFromSeed())
		{
			GameObject root = new GameObject("UI Root");
			GameObject cover = new GameObject("LoadingCover");
			Transform parent = root.transform;
			foreach (string name in new[] { "Camera", "Anchor", "Panel" })
			{
				GameObject level = new GameObject(name);
				level.transform.parent = parent;
				parent = level.transform;
			}
			cover.transform.parent = parent;
			root.AddComponent<HomeWatcher>();
			root.AddComponent<NavigationController>();
			root.AddComponent<UIPreloader>();
			for (int frame = 0; frame < 600 && !HomeWatcher.homeShown; frame++)
			{
				Host.Frame();
			}
			Console.WriteLine(HomeWatcher.homeShown ? "start-up done: home shown, loading cover hidden = " + !cover.activeSelf : "start-up did not finish");
			return HomeWatcher.homeShown ? 0 : 1;
		}
	}
}
