// Stands in for NGUI, the UI library: widgets (UIWidget, UILabel, UISprite, UIAtlas) as plain records
// of size, text and sprite (nothing is drawn), UIScrollView (MoveRelative moves it; isDragging is set by
// the host), UICenterOnChild (the host calls CenterOn(child) where a finished drag would recenter) and
// UIDragScrollView.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	int mWidth = 100, mHeight = 100;
	// NGUI keeps a widget at least this wide (2 for a plain widget or sprite).
	public int minWidth { get { return 2; } }
	public int width { get { return mWidth; } set { mWidth = System.Math.Max(value, minWidth); } }
	public int height { get { return mHeight; } set { mHeight = System.Math.Max(value, 2); } }
}

public class UILabel : UIWidget
{
	public enum Overflow { ShrinkContent, ClampContent, ResizeFreely, ResizeHeight }

	public string text = "";
	public int fontSize = 16;
	public Object font;
	public Overflow overflowMethod = Overflow.ShrinkContent;

	// NGUI rebuilds the label's geometry; nothing is drawn here.
	public void SetDirty() { }
}

public class UIAtlas : MonoBehaviour { }

public class UISprite : UIWidget
{
	public string spriteName;
	public UIAtlas atlas;
}

public class UIScrollView : MonoBehaviour
{
	public bool isDragging;

	public void MoveRelative(Vector3 relative) { transform.localPosition = transform.localPosition + relative; }
}

public class UICenterOnChild : MonoBehaviour
{
	public delegate void OnCenterCallback(GameObject centeredObject);

	public OnCenterCallback onCenter;

	// Host helper: what a drag that ends centered on this child does.
	public void CenterOn(GameObject child) { if (onCenter != null) onCenter(child); }
}

public class UIDragScrollView : MonoBehaviour { }
