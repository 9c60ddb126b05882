using System.Collections.Generic;

namespace Gems.Client
{
   /// <summary>
   /// Provides a mechanism for communicating with the Gems Server
   /// </summary>
   public interface IEdgeClient : IWebAppClient, IAssetPairing, IQueryStringParameters, IUserTaskClient
   {
      /// <summary>
      /// Gets a WebAppInfo information of the machine used to run the asset.
      /// The value will become available after a successful user sign-in
      /// </summary>
      WebAppDisplaySettings GetWebAppDisplaySettings();
      /// <summary>
      /// Sends a request to the machine that is responsible for displaying
      /// the web application for the asset to show the specified one
      /// </summary>
      void RequestMachineShowWebApp(string appID, string verb, Dictionary<string, string> parameters);

      /// <summary>
      /// Raised when the machine that is responsible for displaying
      /// the web application for the asset has received a request to
      /// show the specified one
      /// </summary>
      event RefreshWebApp OnRefreshWebApp;
   }
}
