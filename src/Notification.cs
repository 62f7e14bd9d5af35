using System.Collections;
using UnityEngine;

/// <summary>
/// What a handler receives: the notification name, who posted it and its data (may be null).
/// </summary>
public class Notification {
	public string name;
	public Component sender;
	public Hashtable data;

	public Notification (Component sender, string name, Hashtable data) {
		this.sender = sender;
		this.name = name;
		this.data = data;
	}
}
