/*
 * On start, sets the render queue of the renderer's own material instance to renderQueue, logs it,
 * and destroys that instance when the component is destroyed.
 */
using UnityEngine;

// 设置队列，比已有队列高
// 应用场景：对话框出来后，显示后方的场景栈
public class SetOtherRenderQueue : MonoBehaviour
{
	private Material mMat;
	public int renderQueue = 3001;

	// Use this for initialization
	void Start ()
	{
		mMat = renderer.material;
		mMat.renderQueue = renderQueue;

		Debug.Log (renderer.material.renderQueue + "abccccc");
	}

	void OnDestroy ()
	{
		if (mMat != null) {
			Destroy (mMat);
		}
	}
}
