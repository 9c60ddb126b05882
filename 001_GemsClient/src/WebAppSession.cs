/*
 * Defines breadcrumb entries and a web-app session holding host, token, class, context, user, IDs,
 * roles, permissions, breadcrumbs, display settings and custom properties.
 */
using System.Collections.Generic;

namespace Gems.Client
{
    public class Breadcrumb
    {
        public Breadcrumb() { }
        public string DisplayName { get; set; }
        public string ClassName { get; set; }
        public string ID { get; set; }
    }
    public class WebAppSession
    {
        public WebAppSession()
        {
            // Every collection and the display settings start empty rather than null, so callers
            // can add to them directly; the string properties stay null.
            IDs = new List<string>();
            CustomProperties = new Dictionary<string, string>();
            WebAppDisplaySettings = new WebAppDisplaySettings();
            Roles = new List<string>();
            Permissions = new List<string>();
            Breadcrumbs = new List<Breadcrumb>();
        }

        public string HostName { get; set; }

        public string ClientToken { get; set; }

        public string ClassName { get; set; }

        public string Context { get; set; }

        public List<string> IDs { get; set; }

        public WebAppDisplaySettings WebAppDisplaySettings { get; set; }
        public string UserName { get; set; }
        public List<string> Roles { get; set; }
        public List<string> Permissions { get; set; }

        public List<Breadcrumb> Breadcrumbs { get; set; }

        public Dictionary<string, string> CustomProperties { get; set; }
    }
}
