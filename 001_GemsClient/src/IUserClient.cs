using System;

namespace Gems.Client
{
   /// <summary>
   /// Provides a mechanism for communicating with the Gems Server
   /// </summary>
   public interface IUserClient
   {
      /// <summary>
      /// Indicates whether the specified userName is signed-in or not
      /// </summary>
      Boolean IsSignedIn(string userName, out UserProfile profile);

      /// <summary>
      /// Tries to locate the information about a user sign-on
      /// </summary>
      Boolean TryGetSignInInfo(String userName, out SignInInfo info);

      /// <summary>
      /// Sends a request to the Gems Server to sign-in the specified user name
      /// using the specified password
      /// </summary>
      Boolean TrySignIn(string userName, string password, out UserProfile profile);
      /// <summary>
      /// Sends a request to the Gems Server to sign-out the specified user name
      /// </summary>
      void SignOut(string userName);

      /// <summary>
      /// Sends a request to the Gems Server to update the specified
      /// user attributes using the incoming profile information
      /// </summary>
      Boolean TryUpdateProfile(string userName, UserProfile profile);
      /// <summary>
      /// Sends a request to the Gems Server to update the password for the
      /// specified user. This operation requires that the caller provide
      /// the correct "oldPassword" for the specified user before the password update is performed
      /// </summary>
      Boolean TryChangePassword(string userName, string oldPassword, string newPassword);
   }
}
