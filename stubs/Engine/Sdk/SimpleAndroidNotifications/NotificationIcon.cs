// Stand-in for the Simple Android Notifications plug-in's NotificationIcon
// (Assets.SimpleAndroidNotifications), the type of NotificationParams.SmallIcon in
// src/Assets/SimpleAndroidNotifications/NotificationParams.cs. src/ names no value of it.
namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon
    {
    }
}
