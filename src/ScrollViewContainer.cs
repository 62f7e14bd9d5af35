/*
 * One static list of UIScrollView, starting empty and shared by all code.
 */
using System.Collections.Generic;

public class ScrollViewContainer {
	public static List<UIScrollView> scrollViews = new List<UIScrollView>();
}
