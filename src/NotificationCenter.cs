using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Delivers notifications by name: each observer registered for a name gets, on its GameObject,
/// SendMessage(name, notification), so the handler is the method named by the notification.
/// Destroyed observers are dropped. An observer registered with a sender hears only that sender.
/// </summary>
public class NotificationCenter {
	private static NotificationCenter _defaultCenter;

	public static NotificationCenter DefaultCenter {
		get {
			if (_defaultCenter == null) _defaultCenter = new NotificationCenter();
			return _defaultCenter;
		}
	}

	private class Entry {
		public Component observer;
		public object sender;
	}

	private Dictionary<string, List<Entry>> observers = new Dictionary<string, List<Entry>>();

	public void AddObserver (Component observer, string name) {
		AddObserver(observer, name, null);
	}

	public void AddObserver (Component observer, string name, object sender) {
		List<Entry> list;
		if (!observers.TryGetValue(name, out list)) {
			list = new List<Entry>();
			observers[name] = list;
		}
		if (!list.Exists(e => e.observer == observer && e.sender == sender)) {
			list.Add(new Entry { observer = observer, sender = sender });
		}
	}

	public void PostNotification (Component sender, string name) {
		PostNotification(sender, name, null);
	}

	public void PostNotification (Component sender, string name, Hashtable data) {
		List<Entry> list;
		if (!observers.TryGetValue(name, out list)) return;
		Notification notification = new Notification(sender, name, data);
		foreach (Entry entry in list.ToArray()) {
			if (!entry.observer) {
				list.Remove(entry);
			} else if (entry.sender == null || entry.sender == (object)sender) {
				entry.observer.gameObject.SendMessage(name, notification);
			}
		}
	}
}
