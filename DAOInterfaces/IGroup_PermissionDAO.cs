/*
 * Extends the base DAO for Group_PermissionEntity, keyed by Group_PermissionPK, with a list query
 * by int group id.
 */
using System.Collections.Generic;
using Entities;
using Entities.PrimaryKeys;
using DAOInterfaces.Base;

namespace DAOInterfaces
{
    /// <summary>Data access for Group_PermissionEntity.</summary>
    public interface IGroup_PermissionDAO : IBaseDAO<Group_PermissionEntity, Group_PermissionPK>
    {
        IList<Group_PermissionEntity> SelectByGroupId(int groupID);
    }
}
