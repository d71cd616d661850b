/*
 * Message record holding the sending component, a notification name and optional payload data; the
 * two-argument constructor leaves the data null.
 */
using UnityEngine;

/*
 * Custom notification manager.
*/

public class Notification {
    public Component sender;
    public string name;
    public object data;
     
    public Notification(Component aSender, string aName) {
        sender = aSender;
        name = aName;
        data = null;
    }
     
    public Notification(Component aSender, string aName, object aData) {
        sender = aSender;
        name = aName;
        data = aData;
    }
}
