namespace Gems.Client
{
   /// <summary>
   /// Defines the statuses of a User Task
   /// </summary>
   public enum UserTaskStatus
   {
      /// <summary>
      /// Values are implicit from zero; the UserTaskClient transitions move tasks between these
      /// statuses, and Closed is the state they can reopen from.
      /// </summary>
      New,
      Started,
      Cancelled,
      Completed,
      Closed,
      Pending
   }
}
