using System;
using System.Collections.Generic;

namespace Gems.Client
{
   /// <summary>
   /// Provides a mechanism for communicating with the Gems Server
   /// </summary>
   public interface IUserTaskClient
   {
      /// <summary>
      /// Sends a request to the EnterpriseServer to select a valid User Task
      /// </summary>
      UserTask GetUserTask(String ID, String context);

      /// <summary>
      /// Sends a request to the EnterpriseServer to select all the User Tasks available for the specified web app session
      /// </summary>
      List<UserTask> GetUserTasks(String webAppID);
      /// <summary>
      /// Sends a request to the EnterpriseServer to select all the User Tasks available for the specified user name
      /// </summary>
      List<UserTask> GetUserTasksFor(String userName = null);
      /// <summary>
      /// Sends a request to the EnterpriseServer to move a User Task to "Started" status from "New", or back from "Closed" status
      /// </summary>
      void StartUserTask(String ID, String context);
      /// <summary>
      /// Sends a request to the EnterpriseServer to move a User Task to "Completed" status from "Started", or back from "Closed" status
      /// </summary>
      void CompleteUserTask(String ID, String context, String comments);
      /// <summary>
      /// Sends a request to the EnterpriseServer to move a User Task to "Cancelled" status from "Started", or back from "Closed" status
      /// </summary>
      void CancelUserTask(String ID, String context, String comments);
      /// <summary>
      /// Sends a request to the EnterpriseServer to assign a User Task without changing its status to "Started"
      /// but maintaining its original status: New, Started, Cancelled or Completed
      /// </summary>
      void AssignUserTask(String ID, String context, String comments, String userName = null);
   }
}
