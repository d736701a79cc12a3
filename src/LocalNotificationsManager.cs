/*
 * Re-arms four reminder notifications every time this component wakes. Ids 1 to 4 are cancelled
 * first and then sent again with delays of 21600, 86400, 259200 and 864000, all with the same
 * title, text and colour, in inexact mode.
 */
using UnityEngine;

public class LocalNotificationsManager : MonoBehaviour {

	void Awake () {
		// Each id is cancelled before its send below, so the reminder set is rebuilt from these
		// four calls on every launch.
		LocalNotification.CancelNotification(1);
		LocalNotification.CancelNotification(2);
		LocalNotification.CancelNotification(3);
		LocalNotification.CancelNotification(4);

		LocalNotification.SendNotification(1, 21600, "Drive!", "We miss you in the city", new Color32(0xff, 0x44, 0x44, 255), true, true, true, "", LocalNotification.NotificationExecuteMode.Inexact);
		LocalNotification.SendNotification(2, 86400, "Drive!", "We miss you in the city", new Color32(0xff, 0x44, 0x44, 255), true, true, true, "", LocalNotification.NotificationExecuteMode.Inexact);
		LocalNotification.SendNotification(3, 259200, "Drive!", "We miss you in the city", new Color32(0xff, 0x44, 0x44, 255), true, true, true, "", LocalNotification.NotificationExecuteMode.Inexact);
		LocalNotification.SendNotification(4, 864000, "Drive!", "We miss you in the city", new Color32(0xff, 0x44, 0x44, 255), true, true, true, "", LocalNotification.NotificationExecuteMode.Inexact);
	}

}
