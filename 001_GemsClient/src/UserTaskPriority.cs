namespace Gems.Client
{
   /// <summary>
   /// Defines the priority levels of a User Task
   /// </summary>
   public enum UserTaskPriority
   {
      /// <summary>
      /// Values rise from 0 to 3 with urgency, so numeric comparison orders priorities.
      /// </summary>
      Low,
      Normal,
      High,
      Critical
   }
}
