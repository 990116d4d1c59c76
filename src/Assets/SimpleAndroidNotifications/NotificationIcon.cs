/*
 * Lists six icon choices, numbered Bell (0) to Star (5) by declaration order.
 */
namespace Assets.SimpleAndroidNotifications
{
	public enum NotificationIcon
	{
		Bell,
		Clock,
		Event,
		Heart,
		Message,
		Star
	}
}
