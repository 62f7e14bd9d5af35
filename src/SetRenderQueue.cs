/*
 * Copies the shared material of this object's renderer, or of its particle system's renderer, and
 * gives the copy the configured render queue. It then assigns the copy and destroys it on destroy.
 * Without a renderer, nothing changes.
 */
using UnityEngine;

// 设置队列，比已有队列高
// 应用场景：对话框出来后，显示后方的场景栈
public class SetRenderQueue : MonoBehaviour
{
	private Material mMat;
	public int renderQueue = 3001;

	// Use this for initialization
	void Start ()
	{
		Renderer ren = renderer;
		if (ren == null) {
			ParticleSystem ps = GetComponent<ParticleSystem>();
			if (ps != null) {
				ren = ps.renderer;
			}
		}
		if (ren != null) {
			mMat = new Material (ren.sharedMaterial);
			mMat.renderQueue = renderQueue;
			ren.material = mMat;
		}
	}

	void OnDestroy ()
	{
		if (mMat != null) {
			Destroy (mMat);
		}
	}
}
