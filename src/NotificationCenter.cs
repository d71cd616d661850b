using UnityEngine;
using System.Collections.Generic;

/*
 * Custom notification manager: sends each posted notification to the components that observe its name.
*/

public class NotificationCenter {
	private static NotificationCenter defaultCenter;
	private Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

	public static NotificationCenter DefaultCenter() {
		if (defaultCenter == null)
			defaultCenter = new NotificationCenter();
		return defaultCenter;
	}

	public void AddObserver(Component observer, string name) {
		if (!observers.ContainsKey(name))
			observers[name] = new List<Component>();
		observers[name].Add(observer);
	}

	public void PostNotification(Component aSender, string aName) {
		PostNotification(aSender, aName, null);
	}

	/// <summary>
	/// Observers of unloaded scenes are destroyed: they compare equal to null and are dropped.
	/// </summary>
	public void PostNotification(Component aSender, string aName, object aData) {
		if (!observers.ContainsKey(aName))
			return;
		observers[aName].RemoveAll(observer => observer == null);
		foreach (Component observer in observers[aName].ToArray())
			observer.SendMessage(aName, new Notification(aSender, aName, aData));
	}
}
