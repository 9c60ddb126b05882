/*
 * Extends IUserClient with user and group management: listing, adding with an optional property
 * list, and deleting by name.
 */
using System.Collections.Generic;

namespace Gems.Client
{
    public interface IAdminUserClient : IUserClient
    {
        List<User> GetUsers();

        void AddUser(User user, List<string> propertyNames = null);

        void DeleteUser(string userName);

        List<UserGroup> GetUserGroups();

        void AddUserGroup(UserGroup group, List<string> propertyNames = null);

        void DeleteUserGroup(string groupName);
    }
}
