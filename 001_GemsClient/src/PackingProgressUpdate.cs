using System;

namespace Gems.Client
{
   /// <summary>
   /// Represents the signatures for customer TransferPackage to ZIP stream processes.
   /// </summary>
   public delegate void PackingProgressUpdate(String customerNumber, String entryID, String message, int progress, Boolean complete);
   /// <summary>
   /// Represents the signatures for customer TransferPackage to ZIP stream processes.
   /// </summary>
   public delegate void PackingFailed(String customerNumber, String entryID, String message);
}
