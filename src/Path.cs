using UnityEngine;

public class Path : MonoBehaviour {
	public void CorrectPath () {
		throw new System.NotImplementedException();
	}
}
