namespace Gems.Client
{
   /// <summary>
   /// Defines the different types of setup data used as update types in the client's OnClientSetupDataChanged handler
   /// </summary>
   public enum SetupDataType
   {
      /// <summary>
      /// The first four members take implicit values 0 to 3; keep new members below 100 so they
      /// cannot collide with All.
      /// </summary>
      AppMetadata,
      DataTransferScheme,
      ClientObjectRegistry,
      UserTaskGenerator,
      /// <summary>
      /// Pinned to 100 so it keeps its value when specific types are appended before it; it selects
      /// every kind of setup data at once.
      /// </summary>
      All = 100
   }
}
