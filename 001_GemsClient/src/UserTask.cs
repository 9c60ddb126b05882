/*
 * Describes one user task: its dates, assignment group and user, the class, type, subtype and
 * context it concerns, its priority and status, a web app ID with query parameters, a translation,
 * comments and custom properties. The constructor sets Normal priority and New status and creates
 * the collections empty.
 */
namespace Gems.Client {
    
    using System;
    using System.Collections.Generic;
    
    public class UserTask {
        
        public UserTask() {
            Translation=new RegistryItemTranslation();
            Priority = UserTaskPriority.Normal;
            Status = UserTaskStatus.New;
            QueryParameters = new Dictionary<string,string>();
            // CreateDate takes the current UTC time at construction, whereas DueDate, StartDate
            // and CompleteDate stay at DateTime.MinValue until assigned.
            CreateDate = DateTime.UtcNow;
            CustomProperties = new Dictionary<string, string>();
        }
        public DateTime CreateDate { get; set; }
        
        public DateTime DueDate { get; set; }
        
        public DateTime StartDate { get; set; }
        
        public DateTime CompleteDate { get; set; }
        
        public string AssignmentGroup { get; set; }
        
        public string UserName { get; set; }
        
        public string ClassName { get; set; }
        
        public string ID { get; set; }
        
        public string Type { get; set; }
        
        public string SubType { get; set; }
        
        public string Context { get; set; }
        
        public UserTaskPriority Priority { get; set; }
        
        public UserTaskStatus Status { get; set; }
        
        public string WebAppID { get; set; }
        
        public Dictionary<string, string> QueryParameters { get; set; }

        public RegistryItemTranslation Translation {get; set;}

        public string Comments {get; set;}

        /// <summary>
        /// CloseOnCompletion starts false here, while UserTaskGenerator sets its own
        /// CloseOnCompletion to true.
        /// </summary>
        public bool CloseOnCompletion {get; set;}

        public Dictionary<string,string> CustomProperties {get; set;}
    }
}
