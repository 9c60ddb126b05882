namespace Gems.Client
{
   /// <summary>
   /// Defines the types of notification queues
   /// </summary>
   public enum NotificationType
   {
      /// <summary>
      /// Values are implicit from zero in order; SelectNotifications and DeleteNotification take
      /// this type to choose the queue, so reordering would address a different queue.
      /// </summary>
      User,
      Asset,
      Server
   }
}
