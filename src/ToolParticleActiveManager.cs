using UnityEngine;

public class ToolParticleActiveManager : MonoBehaviour {
	public void CreateGetFlyEnergyParticle () {
		throw new System.NotImplementedException();
	}
}
