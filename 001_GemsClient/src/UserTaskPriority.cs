namespace Gems.Client
{
   /// <summary>
   /// Defines the priority levels of a User Task
   /// </summary>
   public enum UserTaskPriority
   {
      /// <summary>
      /// Low to Critical rise from 0 to 3 with urgency, so numeric comparison orders them;
      /// Informational stands at the end so that the numbers in use keep their values.
      /// </summary>
      Low,
      Normal,
      High,
      Critical,
      Informational
   }
}
