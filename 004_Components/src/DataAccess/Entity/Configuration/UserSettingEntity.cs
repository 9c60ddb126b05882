namespace DataAccess.Entity.Configuration
{
    /// <summary>
    /// The user's settings, stored as XML in the local settings folder.
    /// </summary>
    public class UserSettingEntity
    {
    }
}
