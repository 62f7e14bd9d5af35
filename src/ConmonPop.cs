using UnityEngine;

public class ConmonPop {
	// Shows text in a label under the sender's UI root, gone after two seconds. isLocal: position is an offset in
	// the UI root (from the screen centre), else a world position.
	public static void passShowSimpleMessage (Component sender, Vector3 position, string message, bool isLocal) {
		Transform root = sender.transform;
		while (root.parent != null) root = root.parent;
		GameObject pop = new GameObject("SimpleMessage");
		pop.AddComponent<UILabel>().text = message;
		pop.transform.parent = root;
		if (isLocal) pop.transform.localPosition = position;
		else pop.transform.position = position;
		Object.Destroy(pop, 2f);
	}
}
