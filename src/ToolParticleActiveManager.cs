/*
 * Spawns the GetFlyEnergy particle prefab as a child at this object's origin, destroying it after
 * one second.
 */
using UnityEngine;

public class ToolParticleActiveManager : MonoBehaviour {
	public void CreateGetFlyEnergyParticle () {
		GameObject particle = (GameObject)Instantiate(Resources.Load("particles/GetFlyEnergy"));
		particle.transform.parent = transform;
		particle.transform.localPosition = Vector3.zero;
		Destroy(particle, 1f);
	}
}
