namespace Gems.Client
{
   /// <summary>
   /// Defines the different types of log entries
   /// </summary>
   public enum LogEntryType
   {
      /// <summary>
      /// Ordered from least to most severe, with values implicit from zero.
      /// </summary>
      Message,
      Warning,
      Exception
   }
}
