using System;
using System.Collections.Generic;

namespace Gems.Client
{
   /// <summary>
   /// Provides a mechanism for managing notifications on the Gems Server
   /// </summary>
   public interface INotificationClient
   {
      /// <summary>
      /// Selects the notifications of the specified type and ID
      /// </summary>
      List<Notification> SelectNotifications(NotificationType notificationType, String ID = "*");
      /// <summary>
      /// Adds a notification
      /// </summary>
      void AddNotification(Notification notification, List<String> propertyNames = null);
      /// <summary>
      /// Deletes the notification of the specified type and ID
      /// </summary>
      void DeleteNotification(NotificationType notificationType, String ID);
   }
}
