/*
 * Delegate type for handlers receiving a Talmenix.Town.Notification through the alias
 * NotificationContent.
 */
using NotificationContent = Talmenix.Town.Notification;

public delegate void OnNotification(NotificationContent notific);
