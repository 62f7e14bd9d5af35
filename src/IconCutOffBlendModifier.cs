/*
 * A component holding one public float, alpha, and no behaviour.
 */
using UnityEngine;

public class IconCutOffBlendModifier : MonoBehaviour {
	public float alpha;
}
