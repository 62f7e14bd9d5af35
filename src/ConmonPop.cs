using UnityEngine;

public class ConmonPop {
	public static void passShowSimpleMessage (Component sender, Vector3 position, string message, bool flag) {
		throw new System.NotImplementedException();
	}
}
