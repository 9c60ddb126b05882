/*
 * Plain data types for queue entries, server logs and their entries, app authorizations, and the
 * change and delete delegates for enterprise objects. Constructors fill defaults so that new
 * instances have empty collections and set timestamps.
 */
namespace Gems.Client
{
    using System;
    using System.Collections.Generic;

    public class QueueEntry
    {
        public QueueEntry()
        {
            // Creation time is stamped in UTC, and CustomProperties starts empty so callers can
            // add entries without a null check.
            Created = DateTime.UtcNow;
            CustomProperties = new Dictionary<string, string>();
        }

        public string ID { get; set; }
        public string System { get; set; }
        public DateTime Created { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string PayloadBucketName { get; set; }
        public string TargetBucketName { get; set; }
        public Dictionary<string, string> CustomProperties { get; set; }
    }

    public class ServerLog
    {
        public ServerLog()
        {
            // The default log window starts now in UTC and ends exactly one day later, e.g. 10:00
            // today to 10:00 tomorrow; EndDate is derived from StartDate so both come from one
            // clock reading.
            StartDate = DateTime.UtcNow;
            EndDate = StartDate.AddDays(1);
        }

        public string ID { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string System { get; set; }
        public bool EnterpriseServerScope { get; set; }
        public string CustomerNumber { get; set; }
    }

    public class ServerLogEntry
    {
        public ServerLogEntry()
        {
            LogEntryType = LogEntryType.Message;
            Verbose = false;
        }
        public LogEntryType LogEntryType { get; set; }
        public string Text { get; set; }
        public bool Verbose { get; set; }
    }

    public delegate void EnterpriseObjectChanged(string className, string ID, List<string> changedProperties, List<string> changedAppData, bool updated);

    public delegate void EnterpriseObjectDeleted(string className, string ID);

    public class AppAuthorization
    {
        public AppAuthorization()
        {
            // Permissions starts as an empty list, so callers can append to it directly.
            Permissions = new List<string>();
        }

        public string System { get; set; }

        public string AppID { get; set; }

        public List<string> Permissions { get; set; }
    }

}
