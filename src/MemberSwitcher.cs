using UnityEngine;

public class MemberSwitcher : MonoBehaviour {
	public void UnlockSuccess () {
		throw new System.NotImplementedException();
	}
}
