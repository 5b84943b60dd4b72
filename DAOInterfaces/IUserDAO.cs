/*
 * Declares the user lookups beyond the shared base operations: login by credentials, users of one
 * group, and a count of current connections.
 */
using System.Collections.Generic;
using Entities;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for UserEntity.</summary>
    public interface IUserDAO : IBaseDAO<UserEntity, int>
    {
        UserEntity LogIn(string username, string password);
        IList<UserEntity> SelectUserWithIdByGroupID(int groupID);
        int SelectCountCurrentConnection();
    }
}
