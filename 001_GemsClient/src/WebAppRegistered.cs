using System;

namespace Gems.Client
{
   /// <summary>
   /// Represents the event raised when a web app has been registered
   /// </summary>
   public delegate void WebAppRegistered(WebApp webApp);
   /// <summary>
   /// Only the appID is passed because the WebApp has already been removed from the registry when
   /// this is raised.
   /// </summary>
   public delegate void WebAppUnregistered(String appID);
}
