using System;
using System.Collections.Generic;

namespace Gems.Client
{
   /// <summary>
   /// Provides a mechanism for communicating with the Gems Server
   /// </summary>
   public interface IMachineClient
   {
      /// <summary>
      /// Sends the provided registration key to the Gems Server for a new machine registration request
      /// </summary>
      void Register(System.String registrationKey);

      /// <summary>
      /// Provides the WebApp URL for the specified webAppID
      /// </summary>
      String GetWebAppURL(System.String appID = null);
      /// <summary>
      /// Sends a request to the machine responsible for displaying the asset application
      /// to move from currently displayed page to appID. If appID is null the package
      /// start-page option will be used
      /// </summary>
      void RefreshWebApp(String appID, String verb, Dictionary<String, String> parameters);

      /// <summary>
      /// Gets the machine's WebApp Display Settings
      /// </summary>
      WebAppDisplaySettings GetWebAppDisplaySettings();

      /// <summary>
      /// Sets the machine's WebApp Display Settings
      /// </summary>
      void SetWebAppDisplaySettings(WebAppDisplaySettings settings);

      /// <summary>
      /// Raised when a request for the machine to show the specified app is received
      /// </summary>
      event RequestMachineShowWebApp OnRequestMachineShowWebApp;
   }

   /// <summary>
   /// Parameter list matches RequestMachineShowWebApp, but the two delegate types stay distinct, so
   /// a handler of one cannot be attached to the other's event without conversion.
   /// </summary>
   public delegate void RefreshWebApp(String appID, String verb, Dictionary<String, String> parameters);
   /// <summary>
   /// Signature mirrors RefreshWebApp; this one types the machine client's show request event.
   /// </summary>
   public delegate void RequestMachineShowWebApp(String appID, String verb, Dictionary<String, String> parameters);
}
