/*
 * Data model for notifications, users with their sign-in rules and profiles, user groups, and web
 * app registration and display settings. Every type is a property bag whose constructor creates
 * most of its collections, so callers can fill them straight away. A WebApp is built from
 * descriptive dictionaries, its supported query string parameters and its associations to client
 * object classes. WebAppDisplaySettings carries one user's presentation choices.
 */
namespace Gems.Client
{
    using System;
    using System.Collections.Generic;

    public class Notification
    {
        public Notification()
        {
            // Only CustomProperties is created; the other members keep their defaults, null for
            // references and default(NotificationType) for the type.
            CustomProperties = new Dictionary<string, string>();
        }

        public string ID { get; set; }

        public NotificationType NotificationType { get; set; }

        /// <summary>
        /// The descriptor is a RegistryItemTranslation rather than a plain string.
        /// </summary>
        public RegistryItemTranslation Descriptor { get; set; }

        public string OptionalLink { get; set; }

        public Dictionary<string, string> CustomProperties { get; set; }
    }

    public class SecurityChallenge
    {
        public SecurityChallenge()
        {
        }
        public string Question { get; set; }

        public string Answer { get; set; }

        public string Hint { get; set; }
    }

    public class SignInInfo
    {
        public SignInInfo()
        {
        }
        public bool AllowStayingSignedIn { get; set; }

        public bool UserMustChangePassword { get; set; }

        public bool AllowPasswordChange { get; set; }

        public bool CanChangeUserProfile { get; set; }

        public bool UseMultiFactorAuthentication { get; set; }

        /// <summary>
        /// The constructor does not create this list, so it stays null until assigned, unlike the
        /// collections on the other model types.
        /// </summary>
        public List<SecurityChallenge> SecurityChallenges { get; set; }
    }

    public class User
    {
        /// <summary>
        /// Only AdminProperties is created here; Profile and SignInInfo stay null until they are
        /// set.
        /// </summary>
        public User()
        {
            AdminProperties = new Dictionary<string, string>();
        }

        public DateTime LastSignIn { get; set; }

        public string Name { get; set; }

        public string Password { get; set; }

        public string LandPhone { get; set; }

        public string MobilePhone { get; set; }

        public string PrimaryEmail { get; set; }

        public string RecoveryEmail { get; set; }

        public UserProfile Profile { get; set; }

        public SignInInfo SignInInfo { get; set; }

        public Dictionary<string, string> AdminProperties { get; set; }
    }

    /// <summary>
    /// A group bundles roles, permissions, app authorizations and member names, and all four lists
    /// start empty.
    /// </summary>
    public class UserGroup
    {
        public UserGroup()
        {
            Roles = new List<string>();
            Permissions = new List<string>();
            Apps = new List<AppAuthorization>();
            Members = new List<string>();
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public List<string> Roles { get; set; }

        public List<string> Permissions { get; set; }

        public List<AppAuthorization> Apps { get; set; }

        public List<string> Members { get; set; }
    }

    /// <summary>
    /// Roles, Permissions and Apps have the same shape as on UserGroup and hold the user's own
    /// grants beside personal details; all collections start empty.
    /// </summary>
    public class UserProfile
    {
        public UserProfile()
        {
            Roles = new List<string>();
            Permissions = new List<string>();
            Apps = new List<AppAuthorization>();
            CustomProperties = new Dictionary<string, string>();
        }
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Title { get; set; }

        public string Department { get; set; }

        public List<string> Roles { get; set; }

        public List<string> Permissions { get; set; }

        public List<AppAuthorization> Apps { get; set; }

        public Dictionary<string, string> CustomProperties { get; set; }
    }

    /// <summary>
    /// Entries of WebApp.ClientObjectAssociations tie a web app to client objects by GroupID, Type,
    /// SubType and ClassName.
    /// </summary>
    public class ClientObjectAssociation
    {
        public ClientObjectAssociation()
        {
        }
        public string GroupID { get; set; }

        public string Type { get; set; }

        public string SubType { get; set; }

        public string ClassName { get; set; }
    }

    /// <summary>
    /// Name and Description are dictionaries instead of single strings, and ListValueDescriptions
    /// nests one dictionary per key, so each list value can carry several texts.
    /// </summary>
    public class QueryStringParameterDefinition
    {
        public QueryStringParameterDefinition()
        {
            Name = new Dictionary<string, string>();
            Description = new Dictionary<string, string>();
            ListValueIDs = new List<string>();
            ListValueDescriptions = new Dictionary<string, Dictionary<string, string>>();
        }

        public QueryStringParameterType Type { get; set; }

        public string Format { get; set; }

        public string ID { get; set; }

        public Dictionary<string, string> Name { get; set; }

        public Dictionary<string, string> Description { get; set; }

        public List<string> ListValueIDs { get; set; }

        public Dictionary<string, Dictionary<string, string>> ListValueDescriptions { get; set; }
    }

    public class SupportedQueryStringParameters
    {
        /// <summary>
        /// By default only LanguageID and Theme are enabled; ID, Units and both date range bounds
        /// stay off until set, and CustomParameters maps string keys to extra parameter
        /// definitions.
        /// </summary>
        public SupportedQueryStringParameters()
        {
            ID = false;
            LanguageID = true;
            Theme = true;
            Units = false;
            FromDateRange = false;
            ToDateRange = false;
            CustomParameters = new Dictionary<string, QueryStringParameterDefinition>();
        }

        public bool ID { get; set; }

        public bool LanguageID { get; set; }

        public bool Theme { get; set; }

        public bool Units { get; set; }

        public bool FromDateRange { get; set; }

        public bool ToDateRange { get; set; }

        public Dictionary<string, QueryStringParameterDefinition> CustomParameters { get; set; }
    }

    public class WebApp
    {
        /// <summary>
        /// Every collection and the SupportedParameters object are created here, so a new WebApp
        /// starts with the default parameter support of SupportedQueryStringParameters.
        /// </summary>
        public WebApp()
        {
            Description = new Dictionary<string, string>();
            IconResource = new Dictionary<string, string>();
            ClientObjectAssociations = new List<ClientObjectAssociation>();
            SupportedParameters = new SupportedQueryStringParameters();
            SupportedUserRoles = new List<string>();
            SupportedUserPermissions = new List<string>();
        }

        public string ID { get; set; }

        public string Platform { get; set; }

        public string Category { get; set; }

        public string Name { get; set; }

        public Dictionary<string, string> Description { get; set; }

        public string URL { get; set; }

        public Dictionary<string, string> IconResource { get; set; }

        public SupportedQueryStringParameters SupportedParameters { get; set; }

        public List<ClientObjectAssociation> ClientObjectAssociations { get; set; }

        public List<string> SupportedUserRoles { get; set; }

        public List<string> SupportedUserPermissions { get; set; }
    }

    /// <summary>
    /// Returned for one user by GetWebAppDisplaySettings; Settings starts empty and holds further
    /// string values beyond language, theme, orientation and units.
    /// </summary>
    public class WebAppDisplaySettings
    {
        public WebAppDisplaySettings()
        {
            Settings = new Dictionary<string, string>();
        }

        public string ID { get; set; }

        public string Language { get; set; }

        public string Theme { get; set; }

        public bool RightHandOrientation { get; set; }

        public string Units { get; set; }

        public Dictionary<string, string> Settings { get; set; }
    }
}
