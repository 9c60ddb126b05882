using System;
using System.Collections.Generic;

namespace Gems.Client
{
   /// <summary>
   /// Provides a mechanism for communicating with the Gems Server
   /// </summary>
   public interface IUserTaskAdminClient
   {
      /// <summary>
      /// Set a User Task Generator into the server's UserTask Generator table
      /// </summary>
      void SetUserTaskGenerator(UserTaskGenerator generator);
      /// <summary>
      /// Sets the enabled/disabled value for the specified User Task Generator.
      /// </summary>
      void SetUserTaskGeneratorEnablement(String context, String type, String subType, String className, Boolean enabled);
      /// <summary>
      /// Deletes from the database the specified User Task Generator
      /// </summary>
      void DeleteUserTaskGenerator(String context, String type, String subType, String className);
      /// <summary>
      /// Get the specified User Task Generator from the server's UserTask Generator table
      /// </summary>
      UserTaskGenerator GetUserTaskGenerator(String context, String type, String subType, String className);
      /// <summary>
      /// Get the specified list of User Task Generator from the server's UserTask Generator table
      /// </summary>
      List<UserTaskGenerator> SelectUserTaskGenerator(String context, String type, String subType, String className, bool enterpriseServerScope);

      /// <summary>
      /// Gets the list of User Tasks defined on the server's EnterpriseServer database
      /// </summary>
      List<UserTask> GetUserTasks();

      /// <summary>
      /// Adds (if not previously existing) or Updates (if previously existing) a User Task on the server's EnterpriseServer database
      /// </summary>
      void AddUserTask(UserTask task, List<String> propertyNames = null);

      /// <summary>
      /// Deletes a User Task to the server's EnterpriseServer database
      /// </summary>
      void DeleteUserTask(String ID, String context);
   }
}
