using System;
using System.Collections.Generic;

namespace Gems.Client
{
   /// <summary>
   /// Shared by the edge and enterprise clients, so a member added here must be implemented by
   /// both.
   /// </summary>
   public interface IWebAppClient
   {
      /// <summary>
      /// Allows the admin to register a new web app. Note that this should not
      /// be used in a home brew editor using the registry to get the list of already existing
      /// web apps, since this could easily lead to duplicates in the registry
      /// </summary>
      void RegisterWebApp(WebApp app);
      /// <summary>
      /// The app is identified by appID alone, so this targets whichever registry entry carries
      /// that ID.
      /// </summary>
      void UnRegisterWebApp(String appID);

      /// <summary>
      /// Gets the list of WebApps on the current registry
      /// </summary>
      IEnumerable<WebApp> GetWebApps();

      /// <summary>
      /// Carries the full settings object rather than a delta, so handlers can replace their stored
      /// settings outright.
      /// </summary>
      event WebAppDisplaySettingsChanged OnWebAppDisplaySettingsChanged;
      event WebAppRegistered OnWebAppRegistered;
      event WebAppUnregistered OnWebAppUnregistered;
   }

   public delegate void WebAppDisplaySettingsChanged(WebAppDisplaySettings settings);
}
