namespace Gems.Client
{
   /// <summary>
   /// Provides a mechanism for managing session query strings
   /// </summary>
   public interface IQueryStringParameters
   {
      /// <summary>
      /// Parses a string to an instance of a WebAppSession
      /// </summary>
      WebAppSession ParseQueryString(string queryString);
      /// <summary>
      /// Creates a URL query string from the provided instance of a WebAppSession
      /// </summary>
      string CreateQueryString(WebAppSession webAppSession);
   }
}
