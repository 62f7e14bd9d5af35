using UnityEngine;

public class InGameStats : MonoBehaviour {
	public void UpdateStats (string targetType, int count) {
		throw new System.NotImplementedException();
	}
}
